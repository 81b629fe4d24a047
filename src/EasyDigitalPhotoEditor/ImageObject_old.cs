/*
 * Plain data holder for one image record: file naming and location, size, format, capture time,
 * marking fields such as rating and colour mark, and a checksum string. It has only
 * auto-properties and a constructor that gives each one a default, so a new instance has no null
 * strings.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace EasyDigitalPhotoEditor
{
  public  class ImageObject_old
    {
        /// <summary>
        /// Index auto increment id
        /// </summary>
        public int IdImages
        {
            get;
            set;
        }
        /// <summary>
        /// Global Id
        /// </summary>
        public Guid IdImages_Global
        {
            get;
            set;
        }
        /// <summary>
        /// Id Folders 
        /// </summary>
        public int IdFolders
        {
            get;
            set;
        }
        /// <summary>
        /// FullName
        /// </summary>
        public string FullName
        {
            get;
            set;
        }
        /// <summary>
        /// FullPath
        /// </summary>
        public string FullPath
        {
            get;
            set;
        }
          /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// EXT
        /// </summary>
        public string Ext
        {
            get;
            set;
        }
        public string Folder
        {
            get;
            set;
        }
        public int Width
        {
            get;
            set;
        }
        public int Height
        {
            get;
            set;
        }
        public string TypeOfImage
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as an int rather than a bool; the constructor sets it to 0, as it does for
        /// Parked, Flag and IsVirtualCopy.
        /// </summary>
        public int IsRawFormat
        {
            get;
            set;
        }
        public DateTime CaptureTime
        {
            get;
            set;
        }
       
        public int tnParam
        {
            get;
            set;
        }
      
        public int Parked
        {
            get;
            set;
        }
       
        public int Flag
        {
            get;
            set;
        }
       
        public int Rating
        {
            get;
            set;
        }
        
        public int ColorMark
        {
            get;
            set;
        }
      
        public int IsVirtualCopy
        {
            get;
            set;
        }
        
        public string Note
        {
            get;
            set;
        }
       
        public int MasterImage
        {
            get;
            set;
        }
        
        public int Idtn
        {
            get;
            set;
        }
        public int InitParam
        {
            get;
            set;
        }
        /// <summary>
        /// Stays empty until set; nothing here computes it.
        /// </summary>
        public string MD5
        {
            get;
            set;
        }
        /// <summary>
        /// IdFolders, tnParam and Idtn start at -1, unlike the 0 used for IdImages and the other
        /// ints.
        /// </summary>
        public ImageObject_old()
        {
            IdImages = 0;
            // Each instance gets a new Guid, so two freshly built objects never share a global id.
            IdImages_Global = System.Guid.NewGuid();
            IdFolders = -1;
            FullName = "";
            FullPath = "";
            Name = "";
            Ext = "";
            Folder = "";
            Width = 0;
            Height = 0;
            TypeOfImage = "";
            IsRawFormat = 0;
            // Set to the local clock time at construction, not a time read from the image.
            CaptureTime = DateTime.Now;
            tnParam = -1;
            Parked = 0;
            Flag = 0;
            Rating = 0;
            ColorMark = 0;
            IsVirtualCopy = 0;
            // Defaults to the literal text "Note" rather than an empty string, unlike the other
            // string properties.
            Note = "Note";
            MasterImage = 0;
            Idtn = -1;
            InitParam = 0;
            MD5 = "";
        }
    }
}
