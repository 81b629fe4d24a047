using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using Reestr.SubSystemForms;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr
{
    /// <summary>
    /// MainForm: construction, the dock windows, program modes, language, help and the status bar.
    /// </summary>
    public partial class MainForm
    {
        public static object local1dbLocker = new object();
        public static object tndbLocker = new object();
        public object localLockerForArrayList = new object();

        public bool boolIsThisFirstImageLoading;
        public string strCurrentDirectory;
        public string strCurrentFullNameOfFileOrDir;
        /// <summary>
        /// Trace of the frame loads (FileImageFrame appends to it).
        /// </summary>
        public string str = "";
        public string strOfficialProgramVersion;
        /// <summary>
        /// The last message shown in toolStripStatusLabel_prev, so the timer clears it only once.
        /// </summary>
        public string tempDljaSlejenijazaobnuleniem;
        public string CurrentConfiguration;

        private static Image[] waitingImages;

        public MainForm()
        {
            Instance = this;
            InitializeComponent();

            stackForThumbNails = new Stack();
            queueForShownThumbNails = new Queue();
            stackForNewAddedFiles = new Stack();
            stackForVIOWichMustRender = new Stack();
            stackForVIOWithIDSWichMustRender = new Stack();
            stackForVIOWichMustExport = new Stack();
            stackForVIOWichRenderedOk = new Stack();

            // The zoom steps of the zoom sliders (Maximum 60): the powers of the board's step
            // from 1/17 through 1 (index 30) to 17 times.
            ZoomValuesArray = new ArrayList();
            ZoomValueStrings = new ArrayList();
            for (int i = 0; i <= 60; i++)
            {
                double zoom = Math.Pow(DrawingBoard.ZoomStep, i - 30);
                ZoomValuesArray.Add(zoom);
                ZoomValueStrings.Add(GetStringOfZoom(zoom));
            }
            CurrentZoomType = ENUM_ZOOM_MODES.ZOOM_MODES_FIT;
            temp_currentZoomFactor = 1;

            strOfficialProgramVersion = Application.ProductVersion;
            tempDljaSlejenijazaobnuleniem = "";
            ML = new MultiLanguage(Path.Combine(MultiLanguage.GetLanguagesFolder(), "English.xml"));
            filtercomplex = new FilterComplex();

            ulSetToolStripStatusLabelDelegate = new SetUlToolStripStatusLabelDelegate(SetToolStripStatusLabel_ul);
            ulSetToolStripStatusLabelImageDelegate = new SetUlToolStripStatusLabelImageDelegate(SetToolStripStatusLabelImage_ul);
            ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(SetToolStripStatusLabelWithBar_ul);

            dockPanel.Theme = new DockPanelTheme(dockPanel);
            FillLanguageMenu();

            // The run gate: only the copy that creates the named mutex runs; timer1_1 closes any
            // other. The mutex stays in the static field for the life of the process.
            bool createdNew = true;
            if (mainmutex == null)
            {
                mainmutex = new Mutex(true, typeof(MainForm).FullName, out createdNew);
            }
            boolIsProgramCanRun = createdNew;

            dm_local = new DataModel_Local1();
            dm_tn = new DataModel_TN1();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form events

        private void MainForm_Load(object sender, EventArgs e)
        {
            ShowForm(SubSystems.MAINPHOTOVIEW);
            ShowForm(SubSystems.IMAGESLIST);
            ShowForm(SubSystems.FOLDERSANDALBUMS);
            ShowForm(SubSystems.NAVIGATOR);
            ShowForm(SubSystems.EDITWINDOW_BASIC);
            ShowForm(SubSystems.EDITWINDOW_COLORADJ);
            ShowForm(SubSystems.EDITWINDOW_EFFECTS);
            ShowForm(SubSystems.SLIDESHOW);
            ShowForm(SubSystems.EXPORT);

            currentActivePanelType = ENUM_PROGRAM_Active_Panels.MainView;
            currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.MAINVIEW;
            SetProgramMode(ENUM_PROGRAM_MODES.VIEW);
            main_photo_privew.Activate();
            timer_VIORENDER.Enabled = true;

            // A folder named on the command line is added to the catalogue; anything else is
            // opened as the first photo, which reports a path that does not exist.
            if (!string.IsNullOrEmpty(strCurrentFullNameOfFileOrDir))
            {
                if (Directory.Exists(strCurrentFullNameOfFileOrDir))
                {
                    AddDirectoryToDb_New(strCurrentFullNameOfFileOrDir);
                    SetToolStripEnable(toolStripButton_Organize, true);
                    SetToolStripEnable(toolStripButton_Export, true);
                    SetToolStripEnable(toolStripButton_SlideShow, true);
                    SetToolStripEnable(toolStripButton_Edit, true);
                }
                else
                {
                    RunViewConfiguration_StartingOfFIRSTImageInitialisation();
                }
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops the timers that start the workers, ends the workers still running and closes both
        /// databases.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            timer1_1.Enabled = false;
            timer_MainRefresher.Enabled = false;
            timer_VIORENDER.Enabled = false;

            ArrayList workers = new ArrayList(new Thread[] { LoadingFirstImage, thread2, thread22, thread3, thread4, thread5, threadVIORender, threadExport });
            if (allFilesListFrame != null)
            {
                workers.AddRange(new Thread[] {
                    allFilesListFrame.threadCurrentImageLoadingThumbnail, allFilesListFrame.threadCurrentImageLoadingFromCash, allFilesListFrame.threadCurrentImageLoadingOriginal,
                    allFilesListFrame.threadNextImageLoadingThumbnail, allFilesListFrame.threadNextImageLoadingFromCash, allFilesListFrame.threadNextImageLoadingOriginal,
                    allFilesListFrame.threadPrevImageLoadingThumbnail, allFilesListFrame.threadPrevImageLoadingFromCash, allFilesListFrame.threadPrevImageLoadingOriginal });
            }
            foreach (Thread worker in workers)
            {
                if (worker != null && worker.IsAlive)
                {
                    worker.Abort();
                    worker.Join(1000);
                }
            }

            if (dm_tn != null)
            {
                dm_tn.close();
            }
            if (dm_local != null && dm_local.connection_Local != null)
            {
                dm_local.connection_Local.Close();
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the frames loading what the current photo still lacks and preloading its
        /// neighbour (RunPrepareMissingImages), and shows the refreshed picture on the window's
        /// thread: when a frame reported a better stage (boolIsNeedToRefresh), and while a move
        /// waits for its photo (WaitingForRefresh).
        /// </summary>
        private void timer_MainRefresher_Tick(object sender, EventArgs e)
        {
            if (allFilesListFrame == null) return;
            allFilesListFrame.RunPrepareMissingImages();
            if (boolIsNeedToRefresh || WaitingForRefresh)
            {
                boolIsNeedToRefresh = false;
                SetImageToFormView();
            }
        }

        #endregion Form events

        #region Dock windows and program modes

        /// <summary>
        /// Creates the dock window of the subsystem when it does not exist yet and shows it in
        /// dockPanel: the main photo view as the document, the images list at the bottom, folders
        /// and albums at the left with the navigator below it.
        /// </summary>
        public void ShowForm(SubSystems subsystem)
        {
            ArrayList hidden = GetHiddenWindows();
            switch (subsystem)
            {
                case SubSystems.MAINPHOTOVIEW:
                    if (main_photo_privew == null || main_photo_privew.IsDisposed)
                    {
                        main_photo_privew = new MainPhotoViewWindow();
                    }
                    main_photo_privew.Show(dockPanel, DockState.Document);
                    break;
                case SubSystems.IMAGESLIST:
                    if (form_ImagesList == null || form_ImagesList.IsDisposed)
                    {
                        form_ImagesList = new ImagesListForm();
                    }
                    form_ImagesList.Show(dockPanel, DockState.DockBottom);
                    break;
                case SubSystems.FOLDERSANDALBUMS:
                    if (form_foldersandalbums == null || form_foldersandalbums.IsDisposed)
                    {
                        form_foldersandalbums = new FoldersAndAlbumsForm();
                    }
                    form_foldersandalbums.Show(dockPanel, DockState.DockLeft);
                    break;
                case SubSystems.NAVIGATOR:
                    if (navigatortool_form == null || navigatortool_form.IsDisposed)
                    {
                        navigatortool_form = new NavigatorToolWindow();
                    }
                    // Below folders and albums when that window is docked, else at the left.
                    if (form_foldersandalbums != null && form_foldersandalbums.Pane != null && form_foldersandalbums.DockState == DockState.DockLeft)
                    {
                        navigatortool_form.Show(form_foldersandalbums.Pane, DockAlignment.Bottom, 0.4);
                    }
                    else
                    {
                        navigatortool_form.Show(dockPanel, DockState.DockLeft);
                    }
                    break;
                case SubSystems.EDITWINDOW_BASIC:
                    if (editWindow_Basic == null || editWindow_Basic.IsDisposed)
                    {
                        editWindow_Basic = new EasyDigitalPhotoEditor.EditWindows.BasicEditWindow(new EventHandler(MainMenuClick));
                    }
                    ShowEditWindow(editWindow_Basic);
                    break;
                case SubSystems.EDITWINDOW_COLORADJ:
                    if (editWindow_ColorAdjustments == null || editWindow_ColorAdjustments.IsDisposed)
                    {
                        editWindow_ColorAdjustments = new EasyDigitalPhotoEditor.EditWindows.ColorAdjustmentsEditWindow();
                    }
                    ShowEditWindow(editWindow_ColorAdjustments);
                    break;
                case SubSystems.EDITWINDOW_EFFECTS:
                    if (editWindow_Effects == null || editWindow_Effects.IsDisposed)
                    {
                        editWindow_Effects = new EasyDigitalPhotoEditor.EditWindows.EffectsEditWindow();
                    }
                    ShowEditWindow(editWindow_Effects);
                    break;
                case SubSystems.SLIDESHOW:
                    if (form_slideshow == null || form_slideshow.IsDisposed)
                    {
                        form_slideshow = new SlideShow();
                    }
                    form_slideshow.Show(dockPanel, DockState.Document);
                    break;
                case SubSystems.EXPORT:
                    if (form_export == null || form_export.IsDisposed)
                    {
                        form_export = new ExportForm();
                    }
                    form_export.Show(dockPanel, DockState.Document);
                    break;
            }
            MapPanesAgain(hidden);
        }

        /// <summary>
        /// The three edit windows share one pane in the document area at the right of the main
        /// view, two thirds of its width (their panels show the photo before and after the edit).
        /// </summary>
        private void ShowEditWindow(DockContent window)
        {
            DockContent shown = null;
            foreach (DockContent edit in new DockContent[] { editWindow_Basic, editWindow_ColorAdjustments, editWindow_Effects })
            {
                if (edit != null && edit != window && edit.Pane != null) shown = edit;
            }
            if (shown != null) window.Show(shown.Pane, null);
            else window.Show(main_photo_privew.Pane, DockAlignment.Right, 0.65);
        }

        /// <summary>
        /// Switches the program to the mode: the layout of its windows and the highlighted mode
        /// button; in Edit mode the window of the last edit panel comes to the front.
        /// </summary>
        public void SetProgramMode(ENUM_PROGRAM_MODES mode)
        {
            currentProgramMode = mode;
            CurrentConfiguration = mode.ToString();
            ReconfigLayaut();
            FillColorOfButtonsMainMenu();
            if (mode == ENUM_PROGRAM_MODES.EDIT)
            {
                ShowEditWindowOfCurrentPanel();
            }
        }

        /// <summary>
        /// Shows the windows of currentProgramMode and hides those of the other modes. The main
        /// view and the images list belong to Viewer, Organize and Edit; folders and albums to
        /// Organize; the edit windows to Edit; the slide-show and export windows to their modes,
        /// with the images list to pick the photos from.
        /// </summary>
        public void ReconfigLayaut()
        {
            ArrayList hidden = GetHiddenWindows();
            bool viewing = currentProgramMode == ENUM_PROGRAM_MODES.VIEW ||
                           currentProgramMode == ENUM_PROGRAM_MODES.ORGANIZE ||
                           currentProgramMode == ENUM_PROGRAM_MODES.EDIT;
            ShowOrHide(main_photo_privew, viewing);
            ShowOrHide(form_ImagesList, viewing || currentProgramMode == ENUM_PROGRAM_MODES.SLIDESHOW || currentProgramMode == ENUM_PROGRAM_MODES.EXPORT);
            ShowOrHide(form_foldersandalbums, currentProgramMode == ENUM_PROGRAM_MODES.ORGANIZE);
            ShowOrHide(editWindow_Basic, currentProgramMode == ENUM_PROGRAM_MODES.EDIT);
            ShowOrHide(editWindow_ColorAdjustments, currentProgramMode == ENUM_PROGRAM_MODES.EDIT);
            ShowOrHide(editWindow_Effects, currentProgramMode == ENUM_PROGRAM_MODES.EDIT);
            ShowOrHide(form_slideshow, currentProgramMode == ENUM_PROGRAM_MODES.SLIDESHOW);
            ShowOrHide(form_export, currentProgramMode == ENUM_PROGRAM_MODES.EXPORT);
            MapPanesAgain(hidden);
        }

        private ArrayList GetHiddenWindows()
        {
            ArrayList hidden = new ArrayList();
            foreach (IDockContent content in dockPanel.Contents)
            {
                if (content.DockHandler.IsHidden) hidden.Add(content.DockHandler);
            }
            return hidden;
        }

        /// <summary>
        /// Under Mono the pane of a window shown again keeps unmapped the X window it lost while it
        /// was hidden (laid out at no size), so it stays blank; hiding and showing the pane of each
        /// window of hidden that is shown now maps it.
        /// </summary>
        private void MapPanesAgain(ArrayList hidden)
        {
            foreach (DockContentHandler window in hidden)
            {
                if (!window.IsHidden && window.Pane != null)
                {
                    window.Pane.Visible = false;
                    window.Pane.Visible = true;
                }
            }
        }

        private void ShowOrHide(DockContent window, bool show)
        {
            if (window == null || window.IsDisposed) return;
            if (show)
            {
                if (window.DockPanel == null) window.Show(dockPanel);
                else window.Show();
            }
            else if (window.DockPanel != null)
            {
                window.Hide();
            }
        }

        /// <summary>
        /// Marks the button and the View menu item of currentProgramMode.
        /// </summary>
        public void FillColorOfButtonsMainMenu()
        {
            string mode = currentProgramMode.ToString();
            foreach (ToolStripButton button in new ToolStripButton[] { toolStripButton_Viewer, toolStripButton_Organize, toolStripButton_Edit, toolStripButton_SlideShow, toolStripButton_Export })
            {
                button.Checked = mode.Equals(button.Tag);
                button.BackColor = button.Checked ? SystemColors.GradientActiveCaption : SystemColors.Control;
            }
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { toolStripMenuItem6, toolStripMenuItem7, toolStripMenuItem8, toolStripMenuItem9, toolStripMenuItem4 })
            {
                item.Checked = mode.Equals(item.Tag);
            }
        }

        /// <summary>
        /// The five mode buttons; their Tags name the modes.
        /// </summary>
        private void toolStripButton_Click(object sender, EventArgs e)
        {
            SetProgramMode((ENUM_PROGRAM_MODES)Enum.Parse(typeof(ENUM_PROGRAM_MODES), ((ToolStripItem)sender).Tag.ToString()));
        }

        /// <summary>
        /// View menu: MAINPHOTOVIEW, IMAGESLIST and FOLDERSANDALBUMS show that window; VIEW,
        /// ORGANIZE, EDIT, SLIDESHOW and EXPORT switch the mode.
        /// </summary>
        private void menuItemView_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripItem)sender).Tag.ToString();
            switch (tag)
            {
                case "MAINPHOTOVIEW":
                case "IMAGESLIST":
                case "FOLDERSANDALBUMS":
                    ShowForm((SubSystems)Enum.Parse(typeof(SubSystems), tag));
                    break;
                case "VIEW":
                case "ORGANIZE":
                case "EDIT":
                case "SLIDESHOW":
                case "EXPORT":
                    SetProgramMode((ENUM_PROGRAM_MODES)Enum.Parse(typeof(ENUM_PROGRAM_MODES), tag));
                    break;
            }
        }

        /// <summary>
        /// currentActivePanelWindow follows the window activated in the dock panel; the tool
        /// windows (images list, folders, navigator) leave it as it is.
        /// </summary>
        private void FollowActiveWindow(IDockContent content)
        {
            if (content == null) return;
            if (content == main_photo_privew) currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.MAINVIEW;
            else if (content == form_export) currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.EXPORT;
            else if (content == form_slideshow) currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.SLIDESHOW;
            else if (content == editWindow_Basic) currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.BASIC;
            else if (content == editWindow_ColorAdjustments) currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.COLORADJ;
            else if (content == editWindow_Effects) currentActivePanelWindow = ENUM_PROGRAM_Active_Windows.EFFECTS;
        }

        private void dockPanel_ActiveContentChanged(object sender, EventArgs e)
        {
            FollowActiveWindow(dockPanel.ActiveContent);
        }

        private void dockPanel_ActiveDocumentChanged(object sender, EventArgs e)
        {
            FollowActiveWindow(dockPanel.ActiveDocument);
        }

        private void dockPanel_AutoSizeChanged(object sender, EventArgs e) { }
        private void dockPanel_ImeModeChanged(object sender, EventArgs e) { }
        private void dockPanel_LocationChanged(object sender, EventArgs e) { }
        private void dockPanel_MarginChanged(object sender, EventArgs e) { }
        private void dockPanel_ChangeUICues(object sender, UICuesEventArgs e) { }
        private void dockPanel_Layout(object sender, LayoutEventArgs e) { }
        private void dockPanel_ContentAdded(object sender, DockContentEventArgs e) { }
        private void dockPanel_ControlAdded(object sender, ControlEventArgs e) { }
        private void dockPanel_Move(object sender, EventArgs e) { }
        private void dockPanel_PaddingChanged(object sender, EventArgs e) { }
        private void dockPanel_Resize(object sender, EventArgs e) { }
        private void dockPanel_TabIndexChanged(object sender, EventArgs e) { }
        private void dockPanel_SystemColorsChanged(object sender, EventArgs e) { }
        private void dockPanel_ActivePaneChanged(object sender, EventArgs e) { }

        #endregion Dock windows and program modes

        #region Language, help, options

        /// <summary>
        /// View › Language lists the language files found; the current one is checked.
        /// </summary>
        private void FillLanguageMenu()
        {
            languageЯзыкToolStripMenuItem.DropDownItems.Clear();
            foreach (string file in MultiLanguage.GetLanguageFiles())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(file));
                item.Tag = file;
                item.Checked = file == ML.strLanguageFile;
                item.Click += new EventHandler(LanguageMenuItem_Click);
                languageЯзыкToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        private void LanguageMenuItem_Click(object sender, EventArgs e)
        {
            ML = new MultiLanguage((string)((ToolStripItem)sender).Tag);
            FillLanguageMenu();
        }

        // The targets of Help, the tutorial video and the two items after them are not known;
        // MainForm.resx hides those items.
        private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e) { }
        private void MenuItemHelp_Click(object sender, EventArgs e) { }
        private void viewTheTutorialVideoToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem5_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem10_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Opens the home page whose address the item's name spells.
        /// </summary>
        private void evlalinHomePagewwwevlalincomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string address = GetHomePageAddress(((ToolStripItem)sender).Name);
            try
            {
                Process.Start(address);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, address, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The address spelled between "HomePage" and "ToolStripMenuItem" in the item's name:
        /// "www", the host name and "com", joined by dots.
        /// </summary>
        public static string GetHomePageAddress(string itemName)
        {
            string spelled = itemName.Substring(itemName.IndexOf("HomePage") + "HomePage".Length);
            spelled = spelled.Substring(0, spelled.Length - "ToolStripMenuItem".Length);
            return "http://" + spelled.Substring(0, 3) + "." + spelled.Substring(3, spelled.Length - 6) + "." + spelled.Substring(spelled.Length - 3);
        }

        private void MenuItemAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Version " + strOfficialProgramVersion, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// An integer of the options ini file, 0 when it is missing.
        /// </summary>
        public int GetintParameterFromIni(string section, string key)
        {
            int value = 0;
            if (iniFileWorker_Options != null && iniFileWorker_Options.path != null)
            {
                int.TryParse(iniFileWorker_Options.ReadValue(section, key), out value);
            }
            return value;
        }

        public void SetintParameterToIni(string section, string key, int value)
        {
            if (iniFileWorker_Options != null && iniFileWorker_Options.path != null)
            {
                iniFileWorker_Options.IniWriteValue(section, key, value.ToString());
            }
        }

        #endregion Language, help, options

        #region Status bar and thread-safe setters

        /// <summary>
        /// The label's text and its bar at value of maxValue. Callable from any thread.
        /// </summary>
        public void SetToolStripStatusLabelWithBarText(ToolStripStatusLabelWithBar label, string text, int value, int maxValue)
        {
            double percent = maxValue > 0 ? value * 100.0 / maxValue : 0;
            if (InvokeRequired) BeginInvoke(ulSetToolStripStatusLabelWithBarDelegate, label, text, true, null, percent);
            else ulSetToolStripStatusLabelWithBarDelegate(label, text, true, null, percent);
        }

        private void SetToolStripStatusLabelWithBar_ul(ToolStripStatusLabelWithBar statusLabel, string text, bool boolVisible, Image image, double percent)
        {
            statusLabel.Text = text;
            statusLabel.Visible = boolVisible;
            if (image != null) statusLabel.Image = image;
            statusLabel.MaxValue = 100;
            statusLabel.Value = (int)Math.Round(percent);
        }

        public void SetToolStripStatusLabelText(ToolStripStatusLabel label, string text)
        {
            if (InvokeRequired) BeginInvoke(ulSetToolStripStatusLabelDelegate, label, text, true, null);
            else ulSetToolStripStatusLabelDelegate(label, text, true, null);
        }

        private void SetToolStripStatusLabel_ul(ToolStripStatusLabel statusLabel, string text, bool boolVisible, Image image)
        {
            statusLabel.Text = text;
            statusLabel.Visible = boolVisible;
            if (image != null) statusLabel.Image = image;
        }

        public void SetToolStripStatusLabelImageText(ToolStripStatusLabel label, Image image)
        {
            if (InvokeRequired) BeginInvoke(ulSetToolStripStatusLabelImageDelegate, label, null, true, image);
            else ulSetToolStripStatusLabelImageDelegate(label, null, true, image);
        }

        private void SetToolStripStatusLabelImage_ul(ToolStripStatusLabel statusLabel, string text, bool boolVisible, Image image)
        {
            if (text != null) statusLabel.Text = text;
            statusLabel.Visible = boolVisible;
            statusLabel.Image = image;
        }

        public void UpdateStatusStrip_Safe(StatusStrip strip)
        {
            if (InvokeRequired) BeginInvoke(new MethodInvoker(strip.Update));
            else strip.Update();
        }

        public void SetToolStripEnable(ToolStripItem item, bool enabled)
        {
            if (InvokeRequired) BeginInvoke(new MethodInvoker(delegate { item.Enabled = enabled; }));
            else item.Enabled = enabled;
        }

        public void SetLabelText(Label label, string text)
        {
            if (InvokeRequired) BeginInvoke(new MethodInvoker(delegate { label.Text = text; }));
            else label.Text = text;
        }

        /// <summary>
        /// The status bar for the photo at position currentIndex (1-based) of the current list:
        /// "position / count", its type and its file name.
        /// </summary>
        public void UpdateStatusBar(int currentIndex, string fullFileName)
        {
            int count = arrayCurrentListOfVirtualImages == null ? 0 : arrayCurrentListOfVirtualImages.Count;
            MethodInvoker update = delegate
            {
                toolStripStatusLabel_NumberOfImages.Text = currentIndex.ToString() + " / " + count.ToString();
                toolStripStatusLabel_TypeOfCurrentImage.Text = Path.GetExtension(fullFileName).TrimStart('.').ToUpperInvariant();
                StatusBar_FileName.Text = fullFileName;
            };
            if (InvokeRequired) BeginInvoke(update);
            else update();
        }

        /// <summary>
        /// Frame 1 to 8 of the waiting animation: a ring of eight dots with the frame's dot dark.
        /// The frames are shared; callers must not dispose them.
        /// </summary>
        public Image GetCurrentWaitingImage(int counter)
        {
            if (waitingImages == null)
            {
                Image[] frames = new Image[8];
                for (int frame = 0; frame < 8; frame++)
                {
                    Bitmap bitmap = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        for (int dot = 0; dot < 8; dot++)
                        {
                            double angle = dot * Math.PI / 4;
                            using (Brush brush = new SolidBrush(dot == frame ? Color.DimGray : Color.LightGray))
                            {
                                g.FillEllipse(brush, (float)(6.5 + 5.5 * Math.Cos(angle)), (float)(6.5 + 5.5 * Math.Sin(angle)), 3, 3);
                            }
                        }
                    }
                    frames[frame] = bitmap;
                }
                waitingImages = frames;
            }
            return waitingImages[(Math.Max(1, Math.Min(8, counter)) - 1)];
        }

        /// <summary>
        /// A new picture of the current language's text for name ("loading", "loading_image1",
        /// "makingpreview"); the caller owns it.
        /// </summary>
        public Image GetImageByLanguageAndName(string name)
        {
            string text = GS(name);
            Bitmap bitmap = new Bitmap(200, 150);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.Clear(Color.DimGray);
                g.DrawString(text, font, Brushes.White, new RectangleF(0, 0, bitmap.Width, bitmap.Height), format);
            }
            return bitmap;
        }

        #endregion Status bar and thread-safe setters
    }
}
