/*
 * Two small carrier types that only store their constructor arguments. The event arguments pair an
 * image filename with a folder node. The other type pairs file data with an integer folder node
 * id.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Web;

namespace EasyDigitalPhotoEditor {
    public class ThumbnailControllerEventArgs : EventArgs {
        public string ImageFilename = null;
        public FolderNode foldernode = null;
        public ThumbnailControllerEventArgs(string imageFilename, FolderNode fn) {
            ImageFilename = imageFilename;
            foldernode = fn;
        }
    }

    public class ObjectFileDataAndAtributs {
        public FileData fileData = null;
        public int intIdFolderNode = 0;
        public ObjectFileDataAndAtributs(FileData fd, int fn) {
            fileData = fd;
            intIdFolderNode = fn;
        }
    }
}
