using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.Windows;

namespace Reestr
{
    /// <summary>
    /// MainForm: the tools on the photo in view: the main view's context menu, rating, colour label,
    /// note, properties, metadata strings, copy path, relocate, rotate, full screen and navigator.
    /// </summary>
    public partial class MainForm
    {
        private static readonly string[] ColorLabelNames = { "None", "Red", "Yellow", "Green", "Blue", "Violet" };

        #region Context menu of the main view

        /// <summary>
        /// The context menu of the main photo view: one item for each Tag that MainMenuClick
        /// dispatches, grouped as rating, colour label, rotate/flip, then the photo and the view.
        /// </summary>
        public ContextMenuStrip CreateMainViewContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Name = "contextMenuStrip_MainView";
            menu.Items.Add(NewMenuGroup("Rating", new string[,] {
                { "No rating", "CLEARRATING" }, { "1 star", "1" }, { "2 stars", "2" }, { "3 stars", "3" }, { "4 stars", "4" }, { "5 stars", "5" } }));
            menu.Items.Add(NewMenuGroup("Colour label", new string[,] {
                { "No label", "CLEARLABEL" }, { "Red", "RED" }, { "Yellow", "YELLOW" }, { "Green", "GREEN" }, { "Blue", "BLUE" }, { "Violet", "VIOLET" } }));
            menu.Items.Add(new ToolStripSeparator());
            AddMenuItems(menu.Items, new string[,] {
                { "Rotate left", "ROTATELEFT" }, { "Rotate right", "ROTATERIGHT" }, { "Flip horizontal", "FLIPHORIZONTAL" }, { "Flip vertical", "FLIPVERTICAL" } });
            menu.Items.Add(new ToolStripSeparator());
            AddMenuItems(menu.Items, new string[,] {
                { "Note...", "NOTE" }, { "Properties...", "PROPERTIES" }, { "Copy full path", "COPYFULLPATH" }, { "Relocate...", "RELOCATE" },
                { "Undo edits", "UNDO" }, { "Remove photo...", "REMOVEPHOTO" } });
            menu.Items.Add(new ToolStripSeparator());
            AddMenuItems(menu.Items, new string[,] {
                { "Previous photo", "PREV" }, { "Next photo", "NEXT" }, { "Fit", "FIT" }, { "Fill", "FILL" }, { "Actual size", "ACTUALSIZE" },
                { "Full screen", "FULLSCREEN" }, { "Run slide show", "RUNSLIDESHOW" } });
            return menu;
        }

        private ToolStripMenuItem NewMenuGroup(string text, string[,] items)
        {
            ToolStripMenuItem group = new ToolStripMenuItem(text);
            AddMenuItems(group.DropDownItems, items);
            return group;
        }

        private void AddMenuItems(ToolStripItemCollection collection, string[,] items)
        {
            for (int i = 0; i < items.GetLength(0); i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(items[i, 0]);
                item.Name = "contextMenuItem_" + items[i, 1];
                item.Tag = items[i, 1];
                item.Click += new EventHandler(MainMenuClick);
                collection.Add(item);
            }
        }

        #endregion Context menu of the main view

        #region Rating, colour label, note

        /// <summary>
        /// Stores the current photo's star rating (0 none, 1 to 5) and shows it on the main view and its tile.
        /// </summary>
        public void SetCurrentRating(int rating)
        {
            if (currentImageObject == null) return;
            currentImageObject.Rating = rating;
            dm_local.UpdateVirtualImageObjectOnlyRating(currentImageObject);
            ForEachCopyOfCurrentImage(delegate (VirtualImagesObject vio) { vio.Rating = rating; });
            CurrentRetingsAndOthersToCorrentView(currentImageObject);
            if (form_ImagesList != null) RefreshThumbnailTiles(form_ImagesList, currentImageObject);
        }

        /// <summary>
        /// Stores the current photo's colour label (0 none, 1 red, 2 yellow, 3 green, 4 blue,
        /// 5 violet) and shows it on the main view and its tile.
        /// </summary>
        public void SetCurrentColor(int color)
        {
            if (currentImageObject == null) return;
            currentImageObject.ColorMark = color;
            dm_local.UpdateVirtualImageObjectOnlyColorMark(currentImageObject);
            ForEachCopyOfCurrentImage(delegate (VirtualImagesObject vio) { vio.ColorMark = color; });
            CurrentRetingsAndOthersToCorrentView(currentImageObject);
            if (form_ImagesList != null) RefreshThumbnailTiles(form_ImagesList, currentImageObject);
        }

        /// <summary>
        /// The note dialog of the current photo; OK stores the text.
        /// </summary>
        public void RunNotesWritingShow()
        {
            if (currentImageObject == null) return;
            using (NoteForm form = new NoteForm(currentImageObject.Name + currentImageObject.Ext, currentImageObject.Note))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    SetCurrentNote(form.NoteText);
                }
            }
        }

        /// <summary>
        /// Stores the current photo's note.
        /// </summary>
        public void SetCurrentNote(string note)
        {
            if (currentImageObject == null) return;
            currentImageObject.Note = note;
            dm_local.UpdateVirtualImageObjectOnlyNote(currentImageObject);
            ForEachCopyOfCurrentImage(delegate (VirtualImagesObject vio) { vio.Note = note; });
        }

        /// <summary>
        /// The current photo may be held twice, as currentImageObject and as its element of the
        /// current list (the strip and next/previous read the list); the change goes to both.
        /// </summary>
        private void ForEachCopyOfCurrentImage(Action<VirtualImagesObject> change)
        {
            if (arrayCurrentListOfVirtualImages == null) return;
            lock (localLockerForArrayList)
            {
                foreach (VirtualImagesObject vio in arrayCurrentListOfVirtualImages)
                {
                    if (vio != currentImageObject && vio.IdVirtualImages_Global == currentImageObject.IdVirtualImages_Global)
                    {
                        change(vio);
                    }
                }
            }
        }

        #endregion Rating, colour label, note

        #region Properties and metadata strings

        /// <summary>
        /// The properties dialog of the current photo: its file and its EXIF rows.
        /// </summary>
        public void ShowCurrentProperties()
        {
            if (currentImageObject == null) return;
            using (PropertiesForm form = new PropertiesForm(currentImageObject.Name + currentImageObject.Ext, GetPropertiesOfVIO(currentImageObject)))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// "Name = Value" rows of the photo: the file, its size and dimensions, rating, label and
        /// note, then the EXIF rows stored for its original.
        /// </summary>
        public ArrayList GetPropertiesOfVIO(VirtualImagesObject vio)
        {
            ArrayList rows = new ArrayList();
            rows.Add("File = " + vio.FullName);
            FileInfo file = new FileInfo(vio.FullName);
            if (file.Exists)
            {
                rows.Add("File size = " + file.Length.ToString("N0") + " bytes");
                rows.Add("Modified = " + file.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                rows.Add("File size = the file is missing");
            }
            if (vio.Width > 0 && vio.Height > 0)
            {
                rows.Add("Dimensions = " + vio.Width + " x " + vio.Height);
            }
            rows.Add("Rating = " + vio.Rating);
            rows.Add("Colour label = " + (vio.ColorMark >= 0 && vio.ColorMark < ColorLabelNames.Length ? ColorLabelNames[vio.ColorMark] : vio.ColorMark.ToString()));
            if (!string.IsNullOrEmpty(vio.Note))
            {
                rows.Add("Note = " + vio.Note);
            }
            rows.AddRange(dm_local.GetArrayListWithExifForProperties(vio.Idoi));
            return rows;
        }

        /// <summary>
        /// The metadata line the main view shows under the photo: camera, exposure (aperture, ISO,
        /// focal length, shutter speed: vio.str_metadataString, read just before) and date taken,
        /// from the EXIF rows of the photo's original; "" when it has none.
        /// </summary>
        public string GenerateSubMetadataStringByVIO(VirtualImagesObject vio)
        {
            return string.Join("   |   ", (string[])GetMetadataParts(vio, vio.str_metadataString).ToArray(typeof(string)));
        }

        /// <summary>
        /// The tooltip of a thumbnail: file, dimensions, the metadata parts one per line, and the
        /// note.
        /// </summary>
        public string GreateToolTipStringByVIO(VirtualImagesObject vio)
        {
            ArrayList lines = new ArrayList();
            lines.Add(vio.FullName);
            if (vio.Width > 0 && vio.Height > 0)
            {
                lines.Add(vio.Width + " x " + vio.Height);
            }
            lines.AddRange(GetMetadataParts(vio, dm_local.GetStringWithMetadataByIdOriginalFiles(vio.Idoi)));
            if (!string.IsNullOrEmpty(vio.Note))
            {
                lines.Add("Note: " + vio.Note);
            }
            return string.Join(Environment.NewLine, (string[])lines.ToArray(typeof(string)));
        }

        private ArrayList GetMetadataParts(VirtualImagesObject vio, string exposure)
        {
            Hashtable exif = new Hashtable();
            foreach (string row in dm_local.GetArrayListWithExifForProperties(vio.Idoi))
            {
                int i = row.IndexOf(" = ");
                if (i > 0 && !exif.ContainsKey(row.Substring(0, i))) exif[row.Substring(0, i)] = row.Substring(i + 3);
            }
            string make = (string)exif["Make"];
            string camera = (string)exif["Model"];
            if (string.IsNullOrEmpty(camera)) camera = make;
            else if (!string.IsNullOrEmpty(make) && !camera.StartsWith(make, StringComparison.OrdinalIgnoreCase)) camera = make + " " + camera;

            ArrayList parts = new ArrayList();
            foreach (string part in new string[] { camera, exposure, (string)exif["Date Taken"] })
            {
                if (!string.IsNullOrEmpty(part)) parts.Add(part);
            }
            return parts;
        }

        #endregion Properties and metadata strings

        #region Copy path, relocate

        public void CopyFullPathOfOriginalToClipboard()
        {
            if (currentImageObject == null || string.IsNullOrEmpty(currentImageObject.FullName)) return;
            Clipboard.SetText(currentImageObject.FullName);
        }

        /// <summary>
        /// Asks where the original of the current photo is now; a file with its content becomes
        /// its original, and the view shows it from there.
        /// </summary>
        public void RelocateCurrentFile()
        {
            if (currentImageObject == null) return;
            openFileDialog_RelocateSelection.InitialDirectory = Directory.Exists(currentImageObject.FullPath) ? currentImageObject.FullPath : "";
            openFileDialog_RelocateSelection.FileName = currentImageObject.Name + currentImageObject.Ext;
            if (openFileDialog_RelocateSelection.ShowDialog(this) != DialogResult.OK) return;

            if (!RelocateCurrentFile(openFileDialog_RelocateSelection.FileName))
            {
                MessageBox.Show(this, "The chosen file is not the original of this photo: its content differs.\n" + openFileDialog_RelocateSelection.FileName,
                    "Relocate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (arrayCurrentListOfVirtualImages == null) return;
            foreach (VirtualImagesObject vio in arrayCurrentListOfVirtualImages)
            {
                if (vio.IdVirtualImages_Global == currentImageObject.IdVirtualImages_Global)
                {
                    SetCurrentImageObjectAndRefreshMainView(vio);
                    break;
                }
            }
        }

        /// <summary>
        /// Points the current photo's original and its virtual images at the file when the file's
        /// MD5 is the original's; false, changing nothing, when it differs.
        /// </summary>
        public bool RelocateCurrentFile(string fileName)
        {
            string md5 = GetMD5FromFileName(fileName);
            if (md5 != currentImageObject.MD5_OfRootImage) return false;

            FileData file = new FileData(fileName);
            OriginalFilesObject original = new OriginalFilesObject();
            original.FullName = file.FullName;
            original.FullPath = file.Folder;
            original.Name = Path.GetFileNameWithoutExtension(file.Name);
            original.Ext = Path.GetExtension(file.Name);
            original.Folder = new DirectoryInfo(file.Folder).Name;
            original.MD5 = md5;
            dm_local.UpdateOriginalFilesByHash_ForChangeLocationONLY(original);

            Action<VirtualImagesObject> moved = delegate (VirtualImagesObject vio)
            {
                vio.FullName = original.FullName;
                vio.FullPath = original.FullPath;
                vio.Name = original.Name;
                vio.Ext = original.Ext;
                vio.Folder = original.Folder;
                vio.FolderName_OfRootImage = original.FullPath;
            };
            moved(currentImageObject);
            ForEachCopyOfCurrentImage(moved);
            return true;
        }

        #endregion Copy path, relocate

        #region Rotate

        /// <summary>
        /// An unsaved history entry turning or mirroring the photo as local_param_retate_type says,
        /// built as PrepareObjectForEditHistory_AutoLevels builds its entry.
        /// </summary>
        public EditingHistoryObject PrepareObjectForEditHistory_Rotate(int localIdOfEditedImage)
        {
            parametesSet_Rotate = new EPRotate(Instance.strOfficialProgramVersion, "EPRotate", "Base Params", "1.0");
            parametesSet_Rotate.RotateType = local_param_retate_type;
            EditingHistoryObject editingHistoryObject = new EditingHistoryObject();
            editingHistoryObject.IdEditingHistory = 0;
            editingHistoryObject.IdVirtualPhoto = localIdOfEditedImage;
            editingHistoryObject.Order = -1;
            editingHistoryObject.ReselectParams = -1;
            editingHistoryObject.Active = 1;
            editingHistoryObject.Type = parametesSet_Rotate.ParamType;
            editingHistoryObject.Name = parametesSet_Rotate.ParamName;
            editingHistoryObject.Ver = parametesSet_Rotate.ParamVer;
            editingHistoryObject.EditingParamsSet = parametesSet_Rotate.GetFormattedStringOfXML();
            editingHistoryObject.FullSizeRender = 1;
            editingHistoryObject.InitParam = 0;
            editingHistoryObject.CashMissing = 1;
            return editingHistoryObject;
        }

        #endregion Rotate

        #region Full screen

        /// <summary>
        /// Shows the photo of the main view full screen, on the main window's monitor (or over all
        /// monitors when boolIsShowFullScreenInAllMonitors); it follows the main view, Left and Right
        /// move to the previous and next photo, Escape closes it.
        /// </summary>
        public void RunFullScreen()
        {
            if (boolIsFullScreenMode && fsf != null && !fsf.IsDisposed)
            {
                fsf.Activate();
                return;
            }
            Screen[] screens = Screen.AllScreens;
            Screen screen = Screen.FromControl(this);
            intNumberOfMonitors = screens.Length;
            indexOfMainMonitor = Math.Max(0, Array.IndexOf(screens, screen));
            Rectangle bounds = screen.Bounds;
            if (boolIsShowFullScreenInAllMonitors)
            {
                foreach (Screen s in screens) bounds = Rectangle.Union(bounds, s.Bounds);
            }

            fsf = new FullScreenForm();
            fsf.Bounds = bounds;
            fsf.KeyUp += new KeyEventHandler(FullScreen_KeyUp);
            fsf.FormClosed += new FormClosedEventHandler(FullScreen_FormClosed);
            main_photo_privew.myImageControl1.DrawingBoard1.ViewChanged += new EventHandler(FullScreen_MainViewChanged);
            fsf.Image = main_photo_privew.myImageControl1.Image;
            boolIsFullScreenMode = true;
            fsf.Show(this);
            fsf.Activate();
        }

        private void FullScreen_MainViewChanged(object sender, EventArgs e)
        {
            if (fsf != null && !fsf.IsDisposed && fsf.Image != main_photo_privew.myImageControl1.Image)
            {
                fsf.Image = main_photo_privew.myImageControl1.Image;
            }
        }

        /// <summary>
        /// On key up, as MainForm_KeyUp: the arrow keys never reach KeyDown, the form takes them
        /// for moving the focus.
        /// </summary>
        private void FullScreen_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    fsf.Close();
                    break;
                case Keys.Left:
                    ListToToPrevImage();
                    break;
                case Keys.Right:
                    ListToNextImage();
                    break;
            }
        }

        private void FullScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            main_photo_privew.myImageControl1.DrawingBoard1.ViewChanged -= new EventHandler(FullScreen_MainViewChanged);
            boolIsFullScreenMode = false;
            fsf = null;
            Activate();
        }

        #endregion Full screen

        #region Navigator

        /// <summary>
        /// View › Navigator: shows the navigator window, linked again with the main view.
        /// </summary>
        private void navigatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (navigatortool_form == null || navigatortool_form.IsDisposed || navigatortool_form.DockPanel == null)
            {
                ShowForm(SubSystems.NAVIGATOR);
            }
            else
            {
                navigatortool_form.Show();
            }
            main_photo_privew.myImageControl1.DrawingBoard1.boolIsThisLinkedWithNavigatorTool = true;
        }

        #endregion Navigator
    }
}
