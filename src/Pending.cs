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
