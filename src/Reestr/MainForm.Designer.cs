using System;
using System.Windows.Forms;
using System.Collections.Generic; 
using System.Resources;
using System.ComponentModel;
using System.Drawing;

 
 			 
 
using WeifenLuo.WinFormsUI.Docking;
using System.Threading; 
using System.Media;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Drawing.Printing;



 namespace Reestr
{
	public partial class MainForm : Form
	{
  

	 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.toolStrip_OnTheRight = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_ModeLabel = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Viewer = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Organize = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Edit = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_SlideShow = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Export = new System.Windows.Forms.ToolStripButton();
			this.toolStripTabsDoubling = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_AddFolder = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton_Prev = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Next = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.imageListForTabPages = new System.Windows.Forms.ImageList(this.components);
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
			this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.straightenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.brighToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.levelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saturationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.colorizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.сolorBalanceGammaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.colorStretchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.unsharpMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sepiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gaussianBlurToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.jitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addNoiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.softLightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.edgeEffectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.softFocuseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemView_SMETA_STRUCTURE = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.navigatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.languageЯзыкToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_options = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_mousewheelbehavior = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_holdCtrltoNavigate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_holdCtrltozoom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mainViewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_ShowRatingStars = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_showMetadata = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.viewTheTutorialVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.evlalinHomePagewwwevlalincomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel_NumberOfImages = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_TypeOfCurrentImage = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_selectedphotos = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_prev = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_next = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusBar_FileName = new EasyDigitalPhotoEditor.ToolStripStatusLabelWithBar();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusBar_Inprocess = new EasyDigitalPhotoEditor.ToolStripStatusLabelWithBar();
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.timer1_1 = new System.Windows.Forms.Timer(this.components);
			this.timer_MainRefresher = new System.Windows.Forms.Timer(this.components);
			this.timer_WaiterProcess = new System.Windows.Forms.Timer(this.components);
			this.timer_VIORENDER = new System.Windows.Forms.Timer(this.components);
			this.imageList_Global = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog_RelocateSelection = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.toolStrip_OnTheRight.SuspendLayout();
			this.toolStripTabsDoubling.SuspendLayout();
			this.menuStripMain.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dockPanel
			// 
			this.dockPanel.ActiveAutoHideContent = null;
			resources.ApplyResources(this.dockPanel, "dockPanel");
			this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.RightToLeftLayout = true;
			this.dockPanel.ShowDocumentIcon = true;
			this.dockPanel.TabStop = true;
			this.dockPanel.AutoSizeChanged += new System.EventHandler(this.dockPanel_AutoSizeChanged);
			this.dockPanel.ImeModeChanged += new System.EventHandler(this.dockPanel_ImeModeChanged);
			this.dockPanel.LocationChanged += new System.EventHandler(this.dockPanel_LocationChanged);
			this.dockPanel.MarginChanged += new System.EventHandler(this.dockPanel_MarginChanged);
			this.dockPanel.ActiveContentChanged += new System.EventHandler(this.dockPanel_ActiveContentChanged);
			this.dockPanel.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.dockPanel_ChangeUICues);
			this.dockPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.dockPanel_Layout);
			this.dockPanel.ContentAdded += new System.EventHandler<WeifenLuo.WinFormsUI.Docking.DockContentEventArgs>(this.dockPanel_ContentAdded);
			this.dockPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dockPanel_ControlAdded);
			this.dockPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.dockPanel_DragDrop);
			this.dockPanel.ActiveDocumentChanged += new System.EventHandler(this.dockPanel_ActiveDocumentChanged);
			this.dockPanel.Move += new System.EventHandler(this.dockPanel_Move);
			this.dockPanel.PaddingChanged += new System.EventHandler(this.dockPanel_PaddingChanged);
			this.dockPanel.Resize += new System.EventHandler(this.dockPanel_Resize);
			this.dockPanel.TabIndexChanged += new System.EventHandler(this.dockPanel_TabIndexChanged);
			this.dockPanel.SystemColorsChanged += new System.EventHandler(this.dockPanel_SystemColorsChanged);
			this.dockPanel.ActivePaneChanged += new System.EventHandler(this.dockPanel_ActivePaneChanged);
			// 
			// toolStrip_OnTheRight
			// 
			this.toolStrip_OnTheRight.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip_OnTheRight.ImageScalingSize = new System.Drawing.Size(61, 37);
			this.toolStrip_OnTheRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripButton_ModeLabel,
									this.toolStripButton_Viewer,
									this.toolStripButton_Organize,
									this.toolStripButton_Edit,
									this.toolStripButton_SlideShow,
									this.toolStripButton_Export});
			this.toolStrip_OnTheRight.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			resources.ApplyResources(this.toolStrip_OnTheRight, "toolStrip_OnTheRight");
			this.toolStrip_OnTheRight.Name = "toolStrip_OnTheRight";
			this.toolStrip_OnTheRight.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.tableLayoutPanel2.SetRowSpan(this.toolStrip_OnTheRight, 2);
			// 
			// toolStripButton_ModeLabel
			// 
			this.toolStripButton_ModeLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton_ModeLabel, "toolStripButton_ModeLabel");
			this.toolStripButton_ModeLabel.Name = "toolStripButton_ModeLabel";
			// 
			// toolStripButton_Viewer
			// 
			resources.ApplyResources(this.toolStripButton_Viewer, "toolStripButton_Viewer");
			this.toolStripButton_Viewer.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.toolStripButton_Viewer.Name = "toolStripButton_Viewer";
			this.toolStripButton_Viewer.Tag = "VIEW";
			this.toolStripButton_Viewer.Click += new System.EventHandler(this.toolStripButton_Click);
			// 
			// toolStripButton_Organize
			// 
			resources.ApplyResources(this.toolStripButton_Organize, "toolStripButton_Organize");
			this.toolStripButton_Organize.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.toolStripButton_Organize.Name = "toolStripButton_Organize";
			this.toolStripButton_Organize.Tag = "ORGANIZE";
			this.toolStripButton_Organize.Click += new System.EventHandler(this.toolStripButton_Click);
			// 
			// toolStripButton_Edit
			// 
			resources.ApplyResources(this.toolStripButton_Edit, "toolStripButton_Edit");
			this.toolStripButton_Edit.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.toolStripButton_Edit.Name = "toolStripButton_Edit";
			this.toolStripButton_Edit.Tag = "EDIT";
			this.toolStripButton_Edit.Click += new System.EventHandler(this.toolStripButton_Click);
			// 
			// toolStripButton_SlideShow
			// 
			resources.ApplyResources(this.toolStripButton_SlideShow, "toolStripButton_SlideShow");
			this.toolStripButton_SlideShow.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.toolStripButton_SlideShow.Name = "toolStripButton_SlideShow";
			this.toolStripButton_SlideShow.Tag = "SLIDESHOW";
			this.toolStripButton_SlideShow.Click += new System.EventHandler(this.toolStripButton_Click);
			// 
			// toolStripButton_Export
			// 
			this.toolStripButton_Export.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.toolStripButton_Export, "toolStripButton_Export");
			this.toolStripButton_Export.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
			this.toolStripButton_Export.Name = "toolStripButton_Export";
			this.toolStripButton_Export.Tag = "EXPORT";
			this.toolStripButton_Export.Click += new System.EventHandler(this.toolStripButton_Click);
			// 
			// toolStripTabsDoubling
			// 
			this.toolStripTabsDoubling.AllowItemReorder = true;
			this.toolStripTabsDoubling.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripButton_AddFolder,
									this.toolStripButton9,
									this.toolStripSeparator2,
									this.toolStripButton_Prev,
									this.toolStripButton_Next,
									this.toolStripSeparator3,
									this.toolStripButton1,
									this.toolStripButton2,
									this.toolStripButton5,
									this.toolStripButton7,
									this.toolStripButton8,
									this.toolStripSeparator8,
									this.toolStripButton11,
									this.toolStripSeparator10,
									this.toolStripButton3,
									this.toolStripButton6,
									this.toolStripSeparator11,
									this.toolStripButton4,
									this.toolStripSeparator12,
									this.toolStripButton10});
			this.toolStripTabsDoubling.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			resources.ApplyResources(this.toolStripTabsDoubling, "toolStripTabsDoubling");
			this.toolStripTabsDoubling.Name = "toolStripTabsDoubling";
			this.toolStripTabsDoubling.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// toolStripButton_AddFolder
			// 
			resources.ApplyResources(this.toolStripButton_AddFolder, "toolStripButton_AddFolder");
			this.toolStripButton_AddFolder.Name = "toolStripButton_AddFolder";
			this.toolStripButton_AddFolder.Tag = "ADDFOLDER";
			this.toolStripButton_AddFolder.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton9
			// 
			this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton9, "toolStripButton9");
			this.toolStripButton9.Name = "toolStripButton9";
			this.toolStripButton9.Tag = "DELETE";
			this.toolStripButton9.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripButton_Prev
			// 
			this.toolStripButton_Prev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton_Prev, "toolStripButton_Prev");
			this.toolStripButton_Prev.Name = "toolStripButton_Prev";
			this.toolStripButton_Prev.Tag = "PREV";
			this.toolStripButton_Prev.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton_Next
			// 
			this.toolStripButton_Next.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton_Next, "toolStripButton_Next");
			this.toolStripButton_Next.Name = "toolStripButton_Next";
			this.toolStripButton_Next.Tag = "NEXT";
			this.toolStripButton_Next.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Tag = "ZOOMIN";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Tag = "ZOOMOUT";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Tag = "FIT";
			this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton7
			// 
			this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
			this.toolStripButton7.Name = "toolStripButton7";
			this.toolStripButton7.Tag = "FILL";
			this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton8, "toolStripButton8");
			this.toolStripButton8.Name = "toolStripButton8";
			this.toolStripButton8.Tag = "1TO1";
			this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripButton11
			// 
			this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton11, "toolStripButton11");
			this.toolStripButton11.Name = "toolStripButton11";
			this.toolStripButton11.Tag = "NOTE";
			this.toolStripButton11.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Tag = "FULLSCREEN";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
			this.toolStripButton6.Name = "toolStripButton6";
			this.toolStripButton6.Tag = "RUNSLIDESHOW";
			this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Tag = "PROPERTIES";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
			// 
			// toolStripButton10
			// 
			this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton10, "toolStripButton10");
			this.toolStripButton10.Name = "toolStripButton10";
			this.toolStripButton10.Tag = "HELP";
			this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// imageListForTabPages
			// 
			this.imageListForTabPages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForTabPages.ImageStream")));
			this.imageListForTabPages.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListForTabPages.Images.SetKeyName(0, "ttt.png");
			this.imageListForTabPages.Images.SetKeyName(1, "home.png");
			this.imageListForTabPages.Images.SetKeyName(2, "structure.png");
			this.imageListForTabPages.Images.SetKeyName(3, "User.png");
			this.imageListForTabPages.Images.SetKeyName(4, "KurGroups.png");
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuItemClose,
									this.editToolStripMenuItem,
									this.viewToolStripMenuItem,
									this.toolStripMenuItem_options,
									this.helpToolStripMenuItem});
			this.menuStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			resources.ApplyResources(this.menuStripMain, "menuStripMain");
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// menuItemClose
			// 
			this.menuItemClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.addFolderToolStripMenuItem,
									this.toolStripMenuItem3,
									this.toolStripSeparator4,
									this.menuItemExit});
			this.menuItemClose.Name = "menuItemClose";
			resources.ApplyResources(this.menuItemClose, "menuItemClose");
			// 
			// addFolderToolStripMenuItem
			// 
			resources.ApplyResources(this.addFolderToolStripMenuItem, "addFolderToolStripMenuItem");
			this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
			this.addFolderToolStripMenuItem.Tag = "ADDFOLDER";
			this.addFolderToolStripMenuItem.Click += new System.EventHandler(this.MainMenuClick);
			// 
			// toolStripMenuItem3
			// 
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Tag = "EXPORTPHOTOS";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.MainMenuClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// menuItemExit
			// 
			this.menuItemExit.Name = "menuItemExit";
			resources.ApplyResources(this.menuItemExit, "menuItemExit");
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.cropToolStripMenuItem,
									this.straightenToolStripMenuItem,
									this.resizeToolStripMenuItem,
									this.toolStripSeparator6,
									this.brighToolStripMenuItem,
									this.levelsToolStripMenuItem,
									this.saturationToolStripMenuItem,
									this.colorizeToolStripMenuItem,
									this.сolorBalanceGammaToolStripMenuItem,
									this.colorStretchToolStripMenuItem,
									this.toolStripSeparator7,
									this.unsharpMaskToolStripMenuItem,
									this.sepiaToolStripMenuItem,
									this.gaussianBlurToolStripMenuItem,
									this.jitterToolStripMenuItem,
									this.addNoiseToolStripMenuItem,
									this.softLightToolStripMenuItem,
									this.edgeEffectToolStripMenuItem,
									this.softFocuseToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Tag = "Levels";
			// 
			// cropToolStripMenuItem
			// 
			this.cropToolStripMenuItem.Name = "cropToolStripMenuItem";
			resources.ApplyResources(this.cropToolStripMenuItem, "cropToolStripMenuItem");
			this.cropToolStripMenuItem.Tag = "CROP";
			this.cropToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// straightenToolStripMenuItem
			// 
			this.straightenToolStripMenuItem.Name = "straightenToolStripMenuItem";
			resources.ApplyResources(this.straightenToolStripMenuItem, "straightenToolStripMenuItem");
			this.straightenToolStripMenuItem.Tag = "STR";
			this.straightenToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// resizeToolStripMenuItem
			// 
			this.resizeToolStripMenuItem.Name = "resizeToolStripMenuItem";
			resources.ApplyResources(this.resizeToolStripMenuItem, "resizeToolStripMenuItem");
			this.resizeToolStripMenuItem.Tag = "RESIZE";
			this.resizeToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// brighToolStripMenuItem
			// 
			this.brighToolStripMenuItem.Name = "brighToolStripMenuItem";
			resources.ApplyResources(this.brighToolStripMenuItem, "brighToolStripMenuItem");
			this.brighToolStripMenuItem.Tag = "BRIGHTNESS";
			this.brighToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// levelsToolStripMenuItem
			// 
			this.levelsToolStripMenuItem.Name = "levelsToolStripMenuItem";
			resources.ApplyResources(this.levelsToolStripMenuItem, "levelsToolStripMenuItem");
			this.levelsToolStripMenuItem.Tag = "Levels";
			this.levelsToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// saturationToolStripMenuItem
			// 
			this.saturationToolStripMenuItem.Name = "saturationToolStripMenuItem";
			resources.ApplyResources(this.saturationToolStripMenuItem, "saturationToolStripMenuItem");
			this.saturationToolStripMenuItem.Tag = "Saturation";
			this.saturationToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// colorizeToolStripMenuItem
			// 
			this.colorizeToolStripMenuItem.Name = "colorizeToolStripMenuItem";
			resources.ApplyResources(this.colorizeToolStripMenuItem, "colorizeToolStripMenuItem");
			this.colorizeToolStripMenuItem.Tag = "Colorize";
			this.colorizeToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// сolorBalanceGammaToolStripMenuItem
			// 
			this.сolorBalanceGammaToolStripMenuItem.Name = "сolorBalanceGammaToolStripMenuItem";
			resources.ApplyResources(this.сolorBalanceGammaToolStripMenuItem, "сolorBalanceGammaToolStripMenuItem");
			this.сolorBalanceGammaToolStripMenuItem.Tag = "Сolorbalance";
			this.сolorBalanceGammaToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// colorStretchToolStripMenuItem
			// 
			this.colorStretchToolStripMenuItem.Name = "colorStretchToolStripMenuItem";
			resources.ApplyResources(this.colorStretchToolStripMenuItem, "colorStretchToolStripMenuItem");
			this.colorStretchToolStripMenuItem.Tag = "Colorstretch";
			this.colorStretchToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// unsharpMaskToolStripMenuItem
			// 
			this.unsharpMaskToolStripMenuItem.Name = "unsharpMaskToolStripMenuItem";
			resources.ApplyResources(this.unsharpMaskToolStripMenuItem, "unsharpMaskToolStripMenuItem");
			this.unsharpMaskToolStripMenuItem.Tag = "Unsharp mask";
			this.unsharpMaskToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// sepiaToolStripMenuItem
			// 
			this.sepiaToolStripMenuItem.Name = "sepiaToolStripMenuItem";
			resources.ApplyResources(this.sepiaToolStripMenuItem, "sepiaToolStripMenuItem");
			this.sepiaToolStripMenuItem.Tag = "Sepia";
			this.sepiaToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// gaussianBlurToolStripMenuItem
			// 
			this.gaussianBlurToolStripMenuItem.Name = "gaussianBlurToolStripMenuItem";
			resources.ApplyResources(this.gaussianBlurToolStripMenuItem, "gaussianBlurToolStripMenuItem");
			this.gaussianBlurToolStripMenuItem.Tag = "Gaussian blur";
			this.gaussianBlurToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// jitterToolStripMenuItem
			// 
			this.jitterToolStripMenuItem.Name = "jitterToolStripMenuItem";
			resources.ApplyResources(this.jitterToolStripMenuItem, "jitterToolStripMenuItem");
			this.jitterToolStripMenuItem.Tag = "Jitter";
			this.jitterToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// addNoiseToolStripMenuItem
			// 
			this.addNoiseToolStripMenuItem.Name = "addNoiseToolStripMenuItem";
			resources.ApplyResources(this.addNoiseToolStripMenuItem, "addNoiseToolStripMenuItem");
			this.addNoiseToolStripMenuItem.Tag = "Add noise";
			this.addNoiseToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// softLightToolStripMenuItem
			// 
			this.softLightToolStripMenuItem.Name = "softLightToolStripMenuItem";
			resources.ApplyResources(this.softLightToolStripMenuItem, "softLightToolStripMenuItem");
			this.softLightToolStripMenuItem.Tag = "Soft light";
			this.softLightToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// edgeEffectToolStripMenuItem
			// 
			this.edgeEffectToolStripMenuItem.Name = "edgeEffectToolStripMenuItem";
			resources.ApplyResources(this.edgeEffectToolStripMenuItem, "edgeEffectToolStripMenuItem");
			this.edgeEffectToolStripMenuItem.Tag = "Edge effect";
			this.edgeEffectToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// softFocuseToolStripMenuItem
			// 
			this.softFocuseToolStripMenuItem.Name = "softFocuseToolStripMenuItem";
			resources.ApplyResources(this.softFocuseToolStripMenuItem, "softFocuseToolStripMenuItem");
			this.softFocuseToolStripMenuItem.Tag = "Soft focus";
			this.softFocuseToolStripMenuItem.Click += new System.EventHandler(this.MainMenuEditClick);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuItemView_SMETA_STRUCTURE,
									this.toolStripSeparator5,
									this.toolStripMenuItem1,
									this.toolStripMenuItem2,
									this.navigatorToolStripMenuItem,
									this.toolStripMenuItem6,
									this.toolStripMenuItem7,
									this.toolStripMenuItem8,
									this.toolStripMenuItem9,
									this.toolStripMenuItem4,
									this.toolStripSeparator14,
									this.languageЯзыкToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			// 
			// menuItemView_SMETA_STRUCTURE
			// 
			resources.ApplyResources(this.menuItemView_SMETA_STRUCTURE, "menuItemView_SMETA_STRUCTURE");
			this.menuItemView_SMETA_STRUCTURE.Name = "menuItemView_SMETA_STRUCTURE";
			this.menuItemView_SMETA_STRUCTURE.Tag = "MAINPHOTOVIEW";
			this.menuItemView_SMETA_STRUCTURE.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Tag = "IMAGESLIST";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Tag = "FOLDERSANDALBUMS";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// navigatorToolStripMenuItem
			// 
			this.navigatorToolStripMenuItem.Name = "navigatorToolStripMenuItem";
			resources.ApplyResources(this.navigatorToolStripMenuItem, "navigatorToolStripMenuItem");
			this.navigatorToolStripMenuItem.Tag = "NAVIGATOR";
			this.navigatorToolStripMenuItem.Click += new System.EventHandler(this.navigatorToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			this.toolStripMenuItem6.Tag = "VIEW";
			this.toolStripMenuItem6.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			this.toolStripMenuItem7.Tag = "ORGANIZE";
			this.toolStripMenuItem7.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			this.toolStripMenuItem8.Tag = "EDIT";
			this.toolStripMenuItem8.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
			this.toolStripMenuItem9.Tag = "SLIDESHOW";
			this.toolStripMenuItem9.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			this.toolStripMenuItem4.Tag = "EXPORT";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
			// 
			// languageЯзыкToolStripMenuItem
			// 
			this.languageЯзыкToolStripMenuItem.Name = "languageЯзыкToolStripMenuItem";
			resources.ApplyResources(this.languageЯзыкToolStripMenuItem, "languageЯзыкToolStripMenuItem");
			// 
			// toolStripMenuItem_options
			// 
			this.toolStripMenuItem_options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripMenuItem_mousewheelbehavior,
									this.toolStripSeparator1,
									this.mainViewWindowToolStripMenuItem});
			this.toolStripMenuItem_options.Name = "toolStripMenuItem_options";
			resources.ApplyResources(this.toolStripMenuItem_options, "toolStripMenuItem_options");
			// 
			// toolStripMenuItem_mousewheelbehavior
			// 
			this.toolStripMenuItem_mousewheelbehavior.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripMenuItem_holdCtrltoNavigate,
									this.toolStripMenuItem_holdCtrltozoom});
			this.toolStripMenuItem_mousewheelbehavior.Name = "toolStripMenuItem_mousewheelbehavior";
			resources.ApplyResources(this.toolStripMenuItem_mousewheelbehavior, "toolStripMenuItem_mousewheelbehavior");
			// 
			// toolStripMenuItem_holdCtrltoNavigate
			// 
			this.toolStripMenuItem_holdCtrltoNavigate.Checked = true;
			this.toolStripMenuItem_holdCtrltoNavigate.CheckOnClick = true;
			this.toolStripMenuItem_holdCtrltoNavigate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripMenuItem_holdCtrltoNavigate.Name = "toolStripMenuItem_holdCtrltoNavigate";
			resources.ApplyResources(this.toolStripMenuItem_holdCtrltoNavigate, "toolStripMenuItem_holdCtrltoNavigate");
			this.toolStripMenuItem_holdCtrltoNavigate.Click += new System.EventHandler(this.toolStripMenuItem_holdCtrltoNavigate_Click);
			// 
			// toolStripMenuItem_holdCtrltozoom
			// 
			this.toolStripMenuItem_holdCtrltozoom.CheckOnClick = true;
			resources.ApplyResources(this.toolStripMenuItem_holdCtrltozoom, "toolStripMenuItem_holdCtrltozoom");
			this.toolStripMenuItem_holdCtrltozoom.Name = "toolStripMenuItem_holdCtrltozoom";
			this.toolStripMenuItem_holdCtrltozoom.Click += new System.EventHandler(this.toolStripMenuItem_holdCtrltozoom_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// mainViewWindowToolStripMenuItem
			// 
			this.mainViewWindowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripMenuItem_ShowRatingStars,
									this.toolStripMenuItem_showMetadata});
			this.mainViewWindowToolStripMenuItem.Name = "mainViewWindowToolStripMenuItem";
			resources.ApplyResources(this.mainViewWindowToolStripMenuItem, "mainViewWindowToolStripMenuItem");
			// 
			// toolStripMenuItem_ShowRatingStars
			// 
			this.toolStripMenuItem_ShowRatingStars.Checked = true;
			this.toolStripMenuItem_ShowRatingStars.CheckOnClick = true;
			this.toolStripMenuItem_ShowRatingStars.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripMenuItem_ShowRatingStars.Name = "toolStripMenuItem_ShowRatingStars";
			resources.ApplyResources(this.toolStripMenuItem_ShowRatingStars, "toolStripMenuItem_ShowRatingStars");
			this.toolStripMenuItem_ShowRatingStars.Click += new System.EventHandler(this.toolStripMenuItem_ShowRatingStars_Click);
			// 
			// toolStripMenuItem_showMetadata
			// 
			this.toolStripMenuItem_showMetadata.Checked = true;
			this.toolStripMenuItem_showMetadata.CheckOnClick = true;
			this.toolStripMenuItem_showMetadata.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripMenuItem_showMetadata.Name = "toolStripMenuItem_showMetadata";
			resources.ApplyResources(this.toolStripMenuItem_showMetadata, "toolStripMenuItem_showMetadata");
			this.toolStripMenuItem_showMetadata.Click += new System.EventHandler(this.toolStripMenuItem_ShowRatingStars_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.MenuItemHelp,
									this.viewTheTutorialVideoToolStripMenuItem,
									this.toolStripSeparator9,
									this.toolStripMenuItem5,
									this.toolStripMenuItem10,
									this.evlalinHomePagewwwevlalincomToolStripMenuItem,
									this.toolStripSeparator13,
									this.MenuItemAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpening);
			// 
			// MenuItemHelp
			// 
			resources.ApplyResources(this.MenuItemHelp, "MenuItemHelp");
			this.MenuItemHelp.Name = "MenuItemHelp";
			this.MenuItemHelp.Click += new System.EventHandler(this.MenuItemHelp_Click);
			// 
			// viewTheTutorialVideoToolStripMenuItem
			// 
			this.viewTheTutorialVideoToolStripMenuItem.Name = "viewTheTutorialVideoToolStripMenuItem";
			resources.ApplyResources(this.viewTheTutorialVideoToolStripMenuItem, "viewTheTutorialVideoToolStripMenuItem");
			this.viewTheTutorialVideoToolStripMenuItem.Click += new System.EventHandler(this.viewTheTutorialVideoToolStripMenuItem_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
			this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
			// 
			// evlalinHomePagewwwevlalincomToolStripMenuItem
			// 
			this.evlalinHomePagewwwevlalincomToolStripMenuItem.Name = "evlalinHomePagewwwevlalincomToolStripMenuItem";
			resources.ApplyResources(this.evlalinHomePagewwwevlalincomToolStripMenuItem, "evlalinHomePagewwwevlalincomToolStripMenuItem");
			this.evlalinHomePagewwwevlalincomToolStripMenuItem.Click += new System.EventHandler(this.evlalinHomePagewwwevlalincomToolStripMenuItem_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
			// 
			// MenuItemAbout
			// 
			this.MenuItemAbout.Name = "MenuItemAbout";
			resources.ApplyResources(this.MenuItemAbout, "MenuItemAbout");
			this.MenuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.GripMargin = new System.Windows.Forms.Padding(1);
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripStatusLabel_NumberOfImages,
									this.toolStripStatusLabel_TypeOfCurrentImage,
									this.toolStripStatusLabel_selectedphotos,
									this.toolStripStatusLabel_prev,
									this.toolStripStatusLabel_next,
									this.toolStripStatusLabel1,
									this.StatusBar_FileName,
									this.toolStripStatusLabel2,
									this.StatusBar_Inprocess});
			resources.ApplyResources(this.statusStrip, "statusStrip");
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.statusStrip.ShowItemToolTips = true;
			// 
			// toolStripStatusLabel_NumberOfImages
			// 
			this.toolStripStatusLabel_NumberOfImages.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_NumberOfImages.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_NumberOfImages.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.toolStripStatusLabel_NumberOfImages.Name = "toolStripStatusLabel_NumberOfImages";
			resources.ApplyResources(this.toolStripStatusLabel_NumberOfImages, "toolStripStatusLabel_NumberOfImages");
			// 
			// toolStripStatusLabel_TypeOfCurrentImage
			// 
			resources.ApplyResources(this.toolStripStatusLabel_TypeOfCurrentImage, "toolStripStatusLabel_TypeOfCurrentImage");
			this.toolStripStatusLabel_TypeOfCurrentImage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_TypeOfCurrentImage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_TypeOfCurrentImage.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
			this.toolStripStatusLabel_TypeOfCurrentImage.Name = "toolStripStatusLabel_TypeOfCurrentImage";
			// 
			// toolStripStatusLabel_selectedphotos
			// 
			this.toolStripStatusLabel_selectedphotos.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_selectedphotos.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_selectedphotos.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
			this.toolStripStatusLabel_selectedphotos.Name = "toolStripStatusLabel_selectedphotos";
			resources.ApplyResources(this.toolStripStatusLabel_selectedphotos, "toolStripStatusLabel_selectedphotos");
			// 
			// toolStripStatusLabel_prev
			// 
			resources.ApplyResources(this.toolStripStatusLabel_prev, "toolStripStatusLabel_prev");
			this.toolStripStatusLabel_prev.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_prev.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_prev.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
			this.toolStripStatusLabel_prev.Name = "toolStripStatusLabel_prev";
			// 
			// toolStripStatusLabel_next
			// 
			resources.ApplyResources(this.toolStripStatusLabel_next, "toolStripStatusLabel_next");
			this.toolStripStatusLabel_next.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel_next.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.toolStripStatusLabel_next.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
			this.toolStripStatusLabel_next.Name = "toolStripStatusLabel_next";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			// 
			// StatusBar_FileName
			// 
			resources.ApplyResources(this.StatusBar_FileName, "StatusBar_FileName");
			this.StatusBar_FileName.BarColor = System.Drawing.Color.DarkGray;
			this.StatusBar_FileName.BarHeight = 18;
			this.StatusBar_FileName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.StatusBar_FileName.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.StatusBar_FileName.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.StatusBar_FileName.MaxValue = 0;
			this.StatusBar_FileName.Name = "StatusBar_FileName";
			this.StatusBar_FileName.Value = 40;
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
			this.toolStripStatusLabel2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			// 
			// StatusBar_Inprocess
			// 
			resources.ApplyResources(this.StatusBar_Inprocess, "StatusBar_Inprocess");
			this.StatusBar_Inprocess.BarColor = System.Drawing.Color.DarkGray;
			this.StatusBar_Inprocess.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.StatusBar_Inprocess.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.StatusBar_Inprocess.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.StatusBar_Inprocess.MaxValue = 0;
			this.StatusBar_Inprocess.Name = "StatusBar_Inprocess";
			// 
			// timer1_1
			// 
			this.timer1_1.Enabled = true;
			this.timer1_1.Tick += new System.EventHandler(this.timer1_1_Tick_1);
			// 
			// timer_MainRefresher
			// 
			this.timer_MainRefresher.Enabled = true;
			this.timer_MainRefresher.Interval = 1;
			this.timer_MainRefresher.Tick += new System.EventHandler(this.timer_MainRefresher_Tick);
			// 
			// timer_VIORENDER
			// 
			this.timer_VIORENDER.Tick += new System.EventHandler(this.timer_VIORENDER_Tick);
			// 
			// imageList_Global
			// 
			this.imageList_Global.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Global.ImageStream")));
			this.imageList_Global.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_Global.Images.SetKeyName(0, "AddGroupFolder_16.png");
			this.imageList_Global.Images.SetKeyName(1, "AddNewFolder_16.png");
			this.imageList_Global.Images.SetKeyName(2, "Closedfolder_16.png");
			this.imageList_Global.Images.SetKeyName(3, "Dekletefolder_16.png");
			this.imageList_Global.Images.SetKeyName(4, "FolderOptions_16.png");
			this.imageList_Global.Images.SetKeyName(5, "GroupFolder_16.png");
			this.imageList_Global.Images.SetKeyName(6, "MoveFolderTo_16.png");
			this.imageList_Global.Images.SetKeyName(7, "Openfolder_16.png");
			this.imageList_Global.Images.SetKeyName(8, "RefreshFolder_16.png");
			// 
			// openFileDialog_RelocateSelection
			// 
			resources.ApplyResources(this.openFileDialog_RelocateSelection, "openFileDialog_RelocateSelection");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.dockPanel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.toolStrip_OnTheRight, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.menuStripMain, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.toolStripTabsDoubling, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.statusStrip);
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.toolStrip_OnTheRight.ResumeLayout(false);
			this.toolStrip_OnTheRight.PerformLayout();
			this.toolStripTabsDoubling.ResumeLayout(false);
			this.toolStripTabsDoubling.PerformLayout();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		
		}
   
	}
}
