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

