/*
 * Holds one virtual image row in properties, plus local state that is not stored: metadata strings
 * and the editing history list. The constructor sets every property to an empty or zero default,
 * except for a fresh Guid, the construction time and a one-tick Time1.
 * GetCurrentArrayOfEditingHistory fills the history and both metadata strings through
 * Reestr.MainForm.Instance and its dm_local, so IdVirtualImages and Idoi must be set before it is
 * called.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;

namespace EasyDigitalPhotoEditor
{
	/// <summary>
	/// Summary description for VirtualImagesObject.
	/// </summary>
	public class VirtualImagesObject
	{
        
        #region Parameters - SQLite Database
        public int IdVirtualImages { get; set; }
        public Guid IdVirtualImages_Global { get; set; }
        public int IdFolders { get; set; }
        public string FullName { get; set; }
        public string FullPath { get; set; }
        public string Name { get; set; }
        public string Ext { get; set; }
        public string Folder { get; set; }
        public string TypeOfImage  { get; set; }
        public int IsRawFormat { get; set; }
        public int tnParam { get; set; }
        public int InitParam { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public DateTime CaptureTime { get; set; }          
        public int Parked { get; set; }
        public int Flag { get; set; }
        /// <summary>
        /// A plain field rather than a property, so the constructor leaves it false.
        /// </summary>
        public bool bool_Flag7;
        public int Rating { get; set; }
        public int ColorMark { get; set; }
        public string Note { get; set; }
        public string Hidden { get; set; }
        public DateTime ImportTime { get; set; }
        public int IdMetadata { get; set; }
        public string Orientation { get; set; }
        public int IsHasVirtualCopy { get; set; }
        public int HigherId { get; set; }
        public string NameOfVirtualCopy { get; set; }
        public DateTime DateOfCreationVirtualCopy { get; set; }
        /// <summary>
        /// The constructor does not set this field, so it stays null until a caller assigns it.
        /// </summary>
        public OriginalFilesObject originalfilesobject;
        public int Idtn { get; set; }
        public int Ideh { get; set; }
        public int Idoi { get; set; }
        public int CashMissing { get; set; }
        public string MD5_OfRootImage { get; set; }
        public string FolderName_OfRootImage { get; set; }
        public int Idtn_OfRootImage { get; set; }
        public DateTime Time1 { get; set; }
        public int Count1 { get; set; }
        public int GroupPosition { get; set; }
        public int GroupParentId { get; set; }
        public int GroupUngrouped { get; set; }
        public string SidePosition { get; set; }
        public int Reserved1 { get; set; }
        public int Reserved2 { get; set; }
        public int Reserved3 { get; set; }
        #endregion Parameters - SQLite Database

        #region Parameters - Local Job        
        public string str_metadataString = "";
        public string str_submetadataString = "";
        public bool bool_IsVIOHasCreatEditingImage;
        /// <summary>
        /// The constructor creates this list empty, and GetCurrentArrayOfEditingHistory replaces it
        /// with the list read for IdVirtualImages.
        /// </summary>
        public ArrayList arrayOfEditingHistory;//Array of EditingHistoryObject
        #endregion Parameters - Local Job

        public VirtualImagesObject()
		{
            arrayOfEditingHistory = new ArrayList();
            IdVirtualImages = 0;
            // Every new object gets its own Guid, while IdVirtualImages starts at 0 until a
            // database id is assigned.
            IdVirtualImages_Global = Guid.NewGuid();
            IdFolders = 0;
            FullName = "";
            FullPath = "";
            Name = "";
            Ext = "";
            Folder = "";
            TypeOfImage = "";
            IsRawFormat = 0;
            tnParam = 0;
            InitParam = 0;
            Width = 0;
            Height = 0;
            // CaptureTime, ImportTime and DateOfCreationVirtualCopy each read DateTime.Now
            // separately, so they can differ by a few ticks.
            CaptureTime = DateTime.Now;          
            Parked = 0;
            Flag = 0;
            Rating = 0;
            ColorMark = 0;
            Note = "";
            Hidden = "";
            ImportTime = DateTime.Now;
            IdMetadata = 0;
            Orientation = "";
            IsHasVirtualCopy = 0;
            HigherId = 0;
            NameOfVirtualCopy = "";
            DateOfCreationVirtualCopy = DateTime.Now;
            Idtn = 0;
            Ideh = 0;
            Idoi = 0;
            CashMissing = 0;
            MD5_OfRootImage = "";
            FolderName_OfRootImage = "";
            Idtn_OfRootImage = 0;
            // Time1 starts one tick after DateTime.MinValue, not at the current time like the
            // other dates.
            Time1 = new DateTime(1);
            Count1 = 0;
            GroupPosition = 0;
            GroupParentId = 0;
            GroupUngrouped = 0;
            SidePosition = "";
            Reserved1 = 0;
            Reserved2 = 0;
            Reserved3 = 0;
		}
            
        //Добавление истории редактирования в текущий виртуальный объект
        public void AddEditingHistoryElementToVirtualImage(EditingHistoryObject eho)
        {
            // The element is appended with no check for null or duplicates.
            arrayOfEditingHistory.Add(eho);
        }

        public void ClearAllEditingHistoryElementsFromVirtualImage()
        {
            arrayOfEditingHistory.Clear();
            SaveCurrentArrayOfEditingHistory();
        }

        public void GetCurrentOriginalFilesObject()
        {
        }

        public void GetCurrentArrayOfEditingHistory()
        {
            // This call replaces the list object instead of filling the old one, so a reference
            // taken earlier still points to the previous items.
            arrayOfEditingHistory = Reestr.MainForm.Instance.dm_local.GetArrayEditingHistoryByVirtualId(this.IdVirtualImages);

            // The EXIF rows belong to the original file, whose id this object keeps in Idoi.
            str_metadataString = Reestr.MainForm.Instance.dm_local.GetStringWithMetadataByIdOriginalFiles(Idoi);
            // MainForm builds the sub-metadata string from this whole object, so it reflects the
            // property values at the moment of the call.
            str_submetadataString = Reestr.MainForm.Instance.GenerateSubMetadataStringByVIO(this);
        }

        public void SaveCurrentArrayOfEditingHistory()
        {
        }

        public void UpdateFromDBCurrentVirtualImagesObject()
        {
        }

        public void SaveToDBCurrentVirtualImagesObject()
        {
        }

        public bool isHasThumbnail()
        {
            return false;
        }

	}
}
