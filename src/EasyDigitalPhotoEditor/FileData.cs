using System.IO;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// One file found in a folder: its name parts and its size in bytes.
    /// </summary>
    public class FileData
    {
        public string Name = "";
        public string Folder = "";
        public string FullName = "";
        public string Extension = "";
        public long Length = 0;

        public FileData()
        {
        }

        /// <summary>
        /// Fills the parts from the path; the file must exist, since Length is read from it.
        /// </summary>
        public FileData(string fullName)
        {
            FileInfo fi = new FileInfo(fullName);
            FullName = fi.FullName;
            Name = fi.Name;
            Folder = fi.DirectoryName;
            Extension = fi.Extension;
            Length = fi.Length;
        }
    }
}
