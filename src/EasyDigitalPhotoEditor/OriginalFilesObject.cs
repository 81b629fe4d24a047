/*
 * Holds one photo file's record as settable properties, one per database column. The constructor
 * gives each property a default, so a fresh object can be filled in field by field.
 */
using System;

namespace EasyDigitalPhotoEditor
{
	/// <summary>
	/// One row of the OriginalFiles table: a photo file on disk, its hash and its sizes.
	/// </summary>
	public class OriginalFilesObject
	{
        #region Parameters - SQLite Database
        public int IdOriginalFiles { get; set; }
        public Guid IdOriginalFiles_Global { get; set; }
        public int IdFolders { get; set; }
        public string FullName { get; set; }
        public string FullPath { get; set; }
        public string Name { get; set; }
        public string Ext { get; set; }
        public string Folder { get; set; }
        public string MD5 { get; set; }
        public long Size { get; set; }
        public string Orientation { get; set; }
        public string TypeOfOriginalImage { get; set; }
        public int IsRawFormat { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public DateTime DateOfModification { get; set; }
        public int MissingFileFlag { get; set; }
        public int InitParam { get; set; }
        public int CashMissing { get; set; }
        #endregion Parameters - SQLite Database

        public OriginalFilesObject()
        {
            IdOriginalFiles = 0;
            // Each new object gets its own Guid, so two fresh objects never share
            // IdOriginalFiles_Global.
            IdOriginalFiles_Global = Guid.NewGuid();
            // IdFolders starts at -1, while IdOriginalFiles and the other integers start at 0.
            IdFolders = -1;
            // Strings start empty, not null, so reading one before it is filled gives "".
            FullName = "";
            FullPath = "";
            Name = "";
            Ext = "";
            Folder = "";
            MD5 = "";
            Size = 0;
            Orientation = "";
            TypeOfOriginalImage = "";
            IsRawFormat = 0;
            Width = 0;
            Height = 0;
            // This is the local time when the object was created, not the file's own modification
            // time.
            DateOfModification = DateTime.Now;
            MissingFileFlag = 0;
            InitParam = 0;
            CashMissing = 0;
        }
	}
}
