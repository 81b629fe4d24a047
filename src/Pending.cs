// TEMPORARY: placeholders for members and types that the later issues write for real, so that every file
// of the program compiles meanwhile. Each issue moves its own members out of this file into real code in
// the right files; the file is deleted when it is empty. Nothing here counts as done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;

// ---------------------------------------------------------------- issue 3: start, resources, language, main view
namespace EasyDigitalPhotoEditor
{
    public class MultiLanguage { public Dictionary<string, string> dict; }

    public class ToolStripStatusLabelWithBar : ToolStripStatusLabel { public Color BarColor { get; set; } public int BarHeight { get; set; } public int MaxValue { get; set; } public int Value { get; set; } }

    internal static class Resource
    {
        internal static Bitmap shablom_50x50 { get { throw new NotImplementedException(); } }
        internal static Bitmap colorflag_flat_green_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap colorflag_shadow_red_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap compareSymbol1 { get { throw new NotImplementedException(); } }
        internal static Bitmap compareSymbol2 { get { throw new NotImplementedException(); } }
        internal static Bitmap compareSymbol3 { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_flat_blue_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_flat_green_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_flat_red_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_flat_violet_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_flat_yellow_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_inactive_blue_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_inactive_green_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_inactive_red_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_inactive_violet_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_inactive_yellow_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_blue_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_gray_blue_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_gray_green_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_gray_red_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_gray_violet_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_gray_yellow_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_green_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_red_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_violet_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_colorflag_shadow_yellow_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_star1_flat1_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_star1_inactive_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_star1_shadow_copy { get { throw new NotImplementedException(); } }
        internal static Bitmap fil_star1_shadow_gray_copy { get { throw new NotImplementedException(); } }
    }
}

namespace Reestr.SubSystemForms
{
    public class MainPhotoViewWindow : FormWindow { public Reestr.MyImageControl myImageControl1; public int intStarRating; public int intColorLabel; public void UpdateCurrentRating() { throw new NotImplementedException(); } public void UpdateCurrentColorMark() { throw new NotImplementedException(); } }
}

namespace Reestr
{
    public class MyImageControl : UserControl
    {
        public DrawingBoard DrawingBoard1; public Image Image { get; set; } public double ZoomFactor { get; set; } public TableLayoutPanel TableLayoutPanel1;
        public Image initialimage { get; set; } public PointF Origin { get; set; } public MouseButtons PanButton { get; set; }
        public bool PanMode { get; set; } public bool ScrollbarsVisible { get; set; } public bool StretchImageToFit { get; set; } public bool ZoomOnMouseWheel { get; set; }
    }

    public class DrawingBoard : Control
    {
        public bool boolIsThisLinkedWithNavigatorTool; public Rectangle DestRect { get; set; } public Rectangle SrcRect { get; set; }
        public Image m_OriginalImage; public double ZoomFactor { get; set; }
        public void fittoscreen() { throw new NotImplementedException(); }
        public void filltoscreen() { throw new NotImplementedException(); }
        public void ZoomImageToZoomFactor(double zf) { throw new NotImplementedException(); }
        public void ZoomIn() { throw new NotImplementedException(); }
        public void ZoomOut() { throw new NotImplementedException(); }
    }

    static class Program { [STAThread] static void Main() { throw new NotImplementedException(); } }

    public partial class MainForm
    {
        public static object local1dbLocker = new object();
        public static object tndbLocker = new object();
        public object localLockerForArrayList = new object();
        public bool boolIsThisFirstImageLoading;
        public string strCurrentDirectory;
        public string strCurrentFullNameOfFileOrDir;
        public string str;
        public string strOfficialProgramVersion;
        public string tempDljaSlejenijazaobnuleniem;
        public string CurrentConfiguration;
        public void UpdateStatusBar(int currentIndex, string fullFileName) { throw new NotImplementedException(); }
        public Image GetImageByLanguageAndName(string name) { throw new NotImplementedException(); }
        public void ClearLastStatusOfShowedImages() { throw new NotImplementedException(); }
        public Image GetImageFromFileName(string fileName, string ext) { throw new NotImplementedException(); }
        public bool IsFileDecodedGood(string fileName, string ext) { throw new NotImplementedException(); }
        public void RefreshCurrentImage_LoadingComplite2(int id) { throw new NotImplementedException(); }
        public Image GetResizedImage_EasyMethod(Image img, int width, int height, ENUM_SPEED_MODES mode) { throw new NotImplementedException(); }
        public int GetIndexOfCurrentValueFROMZoomValuesArray(double zf) { throw new NotImplementedException(); }
        public string GetStringOfZoom(double zf) { throw new NotImplementedException(); }
        public void SetLabelText(Label label, string text) { throw new NotImplementedException(); }
        public Image GetCurrentWaitingImage(int counter) { throw new NotImplementedException(); }
        public int GetintParameterFromIni(string section, string key) { throw new NotImplementedException(); }
        public void SetintParameterToIni(string section, string key, int value) { throw new NotImplementedException(); }
        public void ShowForm(SubSystems subsystem) { throw new NotImplementedException(); }
        public void SetCurrentZoomType(ENUM_ZOOM_MODES mode) { throw new NotImplementedException(); }
        public void RefreshCurrentImage2() { throw new NotImplementedException(); }
        public void SetToolStripStatusLabelWithBarText(ToolStripStatusLabelWithBar label, string text, int value, int maxValue) { throw new NotImplementedException(); }
        public void SetToolStripStatusLabelText2(ToolStripStatusLabel label, string text) { throw new NotImplementedException(); }
        public void SetToolStripStatusLabelImageText(ToolStripStatusLabel label, Image image) { throw new NotImplementedException(); }
        public void UpdateStatusStrip_Safe(StatusStrip strip) { throw new NotImplementedException(); }
        public void FillColorOfButtonsMainMenu() { throw new NotImplementedException(); }
        public void ReconfigLayaut() { throw new NotImplementedException(); }
        public void SetCurrentImageObjectAndRefreshMainView(VirtualImagesObject vio) { throw new NotImplementedException(); }
        public void CurrentRetingsAndOthersToCorrentView(VirtualImagesObject vio) { throw new NotImplementedException(); }
        public void SetImageToFormView2() { throw new NotImplementedException(); }
        public void SetToolStripEnable(ToolStripItem item, bool enabled) { throw new NotImplementedException(); }
        private void dockPanel_AutoSizeChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ImeModeChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_LocationChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_MarginChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ActiveContentChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ChangeUICues(object sender, UICuesEventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_Layout(object sender, LayoutEventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ContentAdded(object sender, WeifenLuo.WinFormsUI.Docking.DockContentEventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ControlAdded(object sender, ControlEventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ActiveDocumentChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_Move(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_PaddingChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_Resize(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_TabIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_SystemColorsChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dockPanel_ActivePaneChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripButton_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripButton1_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void menuItemExit_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void menuItemView_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripMenuItem_holdCtrltoNavigate_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripMenuItem_holdCtrltozoom_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripMenuItem_ShowRatingStars_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void MenuItemHelp_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void viewTheTutorialVideoToolStripMenuItem_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripMenuItem5_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void toolStripMenuItem10_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void evlalinHomePagewwwevlalincomToolStripMenuItem_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void MenuItemAbout_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void timer_MainRefresher_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void MainForm_Load(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void MainForm_Activated(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) { throw new NotImplementedException(); }
        private void MainForm_KeyUp(object sender, KeyEventArgs e) { throw new NotImplementedException(); }
        private void MainForm_Resize(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}

// ---------------------------------------------------------------- issue 5: tools on the photo in view
namespace EasyDigitalPhotoEditor.Windows
{
    public class FullScreenForm : Form { }
}

namespace Reestr.SubSystemForms
{
    public class NavigatorBoard : UserControl
    {
        public double ZoomFactor { get; set; } public bool ZoomOnMouseWheel { get; set; } public int currentVioId; public bool bool_Mustredraw;
        public void CloneTheImageForNavigator(Image img) { throw new NotImplementedException(); }
        public void CreateEskiz2(VirtualImagesObject vio) { throw new NotImplementedException(); }
    }
}

namespace Reestr
{
    public partial class MainForm
    {
        public string GenerateSubMetadataStringByVIO(VirtualImagesObject vio) { throw new NotImplementedException(); }
        public string GreateToolTipStringByVIO(VirtualImagesObject vio) { throw new NotImplementedException(); }
        public EditingHistoryObject PrepareObjectForEditHistory_Rotate(int idVirtualImage) { throw new NotImplementedException(); }
        public void RunFullScreen() { throw new NotImplementedException(); }
        public void RunNotesWritingShow() { throw new NotImplementedException(); }
        public void RelocateCurrentFile() { throw new NotImplementedException(); }
        public void CopyFullPathOfOriginalToClipboard() { throw new NotImplementedException(); }
        public void ShowCurrentProperties() { throw new NotImplementedException(); }
        public void SetCurrentRating(int rating) { throw new NotImplementedException(); }
        public void SetCurrentColor(int color) { throw new NotImplementedException(); }
        private void navigatorToolStripMenuItem_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}

// ---------------------------------------------------------------- issue 6: organise, strip, filters, removing photos
namespace EasyDigitalPhotoEditor
{
    public class ButtonPicture : UserControl
    {
        public PictureBox pictureBox1; public Image srcWithoutShadow, srcWithShadowBW, srcWithShadow, srcInactive; public bool active;
        public void initi() { throw new NotImplementedException(); }
    }

    public class ThumbnailImageViewer : UserControl
    {
        public ThumbnailImageViewer(int pozition, string fullName, int width, int height) { throw new NotImplementedException(); }
        public VirtualImagesObject virtualimageObject; public bool IsActive { get; set; } public Panel panel1; public int sizepix; public Label label_filename; public ToolTip toolTip1;
        public bool boolIsImageChanged; public int pozition; public bool boolCanMoveFromCurrentPosition;
        public void destructor() { throw new NotImplementedException(); }
        public void SetColorNormal() { throw new NotImplementedException(); }
        public void MoveToPosition(int position, int scrollX) { throw new NotImplementedException(); }
    }

    public class MouseHelper { public MouseHelper(Control c) { throw new NotImplementedException(); } public event MouseEventHandler WheelBackward; public event MouseEventHandler WheelForward; }

    public static class PlatformInvokeUSER32 { public static int GetSystemMetrics(SystemMetric smIndex) { throw new NotImplementedException(); } }

    public enum SystemMetric { SM_CYHSCROLL = 3 }

    public class FilterComplex
    {
        public bool isFiltersSetted; public int ratingFilter; public int compareParam;
        public int colorFilter1, colorFilter2, colorFilter3, colorFilter4, colorFilter5;
        public Reestr.ENUM_LAST_SELECT_TYPE currentType; public string lastSelectedFolder; public int lastSelectedAlbumId; public int lastSelectedKeywordId;
        public AlbumNode GetlastSelectedAlbum() { throw new NotImplementedException(); }
        public KeywordNode GetlastSelectedKeyword() { throw new NotImplementedException(); }
    }
}

namespace EasyDigitalPhotoEditor.Windows
{
    public class DeleteSelectedImagesFromFolder : Form { public DeleteSelectedImagesFromFolder(ArrayList selectedVIOs) { throw new NotImplementedException(); } }
    public class DeleteSelectedImagesFromAlbum : Form { public DeleteSelectedImagesFromAlbum(ArrayList selectedVIOs, AlbumNode album) { throw new NotImplementedException(); } }
    public class DeleteSelectedImagesFromKeyword : Form { public DeleteSelectedImagesFromKeyword(ArrayList selectedVIOs, KeywordNode keyword) { throw new NotImplementedException(); } }
}

namespace Reestr.SubSystemForms
{
    public class FoldersAndAlbumsForm : FormWindow { }
}

namespace Reestr
{
    public partial class MainForm
    {
        public FilterComplex filtercomplex;
        public void ShowThubnailsOfSelectedAlbumNode2() { throw new NotImplementedException(); }
        public void SetOpenedTreeNodeCallRecursive_Albums(TreeView tree) { throw new NotImplementedException(); }
        public void CollectSelectedImages() { throw new NotImplementedException(); }
        public void Sel_SelectALL() { throw new NotImplementedException(); }
        private void dockPanel_DragDrop(object sender, DragEventArgs e) { throw new NotImplementedException(); }
    }
}

// ---------------------------------------------------------------- issue 7: editing part 1
namespace EasyDigitalPhotoEditor.EditWindows
{
    public class BasicEditWindow : Reestr.SubSystemForms.FormWindow { }
    public class ColorAdjustmentsEditWindow : Reestr.SubSystemForms.FormWindow { }
    public class EffectsEditWindow : Reestr.SubSystemForms.FormWindow { }
}

namespace Reestr
{
    public partial class MainForm
    {
        public string strWaitingStatusMessage;
        public Image GetEdgeImageFromEnotherImage(Image img, int radius) { throw new NotImplementedException(); }
        public void SetReserverdForVIO1(VirtualImagesObject vio, int value) { throw new NotImplementedException(); }
        public void SetReserverdForVIO2_withsizes(VirtualImagesObject vio, int value, int width, int height) { throw new NotImplementedException(); }
        public void SaveOrUpdateThumbNailToToDBHistoryEdition(Image img, VirtualImagesObject vio) { throw new NotImplementedException(); }
        public bool IsCashOfCurrentImageExistHistoryEdition(EditingHistoryObject eho) { throw new NotImplementedException(); }
        public Image GetCashFromTempFolderEditingHistory(EditingHistoryObject eho) { throw new NotImplementedException(); }
        public Image GetLastImageAfterAllEditingHistory(VirtualImagesObject vio) { throw new NotImplementedException(); }
        public void ApplyForCURRENTFunctionReset() { throw new NotImplementedException(); }
        private void MainMenuEditClick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void timer_VIORENDER_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}

// ---------------------------------------------------------------- issue 9: slide show and export
namespace EasyDigitalPhotoEditor
{
    public class LabelWithBar : UserControl { }
}

namespace Reestr.SubSystemForms
{
    public class SlideShow : FormWindow { }
    public class ExportForm : FormWindow { public LabelWithBar labelWithBar1; }
}

namespace Reestr
{
    public partial class MainForm
    {
        public void RunSlideShow() { throw new NotImplementedException(); }
        public void SetLabelWithBarText(LabelWithBar label, string text, int value, int maxValue) { throw new NotImplementedException(); }
    }
}
