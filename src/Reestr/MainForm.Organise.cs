using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;

namespace Reestr
{
    /// <summary>
    /// MainForm: the organiser. What the images list shows (filtercomplex), reading it for the
    /// selection of the folders and albums window, the selection in the list, dragging photos.
    /// </summary>
    public partial class MainForm
    {
        public FilterComplex filtercomplex;

        /// <summary>
        /// Values of _DragSource: what is being dragged.
        /// </summary>
        public const int DRAGSOURCE_IMAGESLIST = 1;
        public const int DRAGSOURCE_KEYWORDS = 2;

        /// <summary>
        /// Reads the photos of the last selection (filtercomplex.currentType) with the filters of
        /// the images list into arrayCurrentListOfVirtualImages, fills the images list with them
        /// and shows the first one. Callable from any thread; the work runs on the window's.
        /// </summary>
        public void ShowThubnailsOfSelectedAlbumNode()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ShowThubnailsOfSelectedAlbumNode));
                return;
            }
            ArrayList list = GetArrayListOfSelectedAlbumNode();

            // Swapped as the other writers of the shared list do it: the old list is emptied
            // first, so holders of its reference see it empty, not stale.
            Monitor.Enter(localLockerForArrayList);
            if (arrayCurrentListOfVirtualImages != null)
            {
                arrayCurrentListOfVirtualImages.Clear();
            }
            arrayCurrentListOfVirtualImages = list;
            Monitor.Exit(localLockerForArrayList);

            if (form_ImagesList != null && !form_ImagesList.IsDisposed)
            {
                form_ImagesList.ShowImagesList();
            }
            InitFirstImageOfSelectedArray();
            CollectSelectedImages();
        }

        /// <summary>
        /// The photos of the last selection, read by the list reader of its kind: a folder (a photo
        /// opened on its own counts as its folder), an album, a keyword, a year, month or day of
        /// the album node selected last, or all photos.
        /// </summary>
        private ArrayList GetArrayListOfSelectedAlbumNode()
        {
            AlbumNode albumNode = filtercomplex.GetlastSelectedAlbum();
            switch (filtercomplex.currentType)
            {
                case ENUM_LAST_SELECT_TYPE.FOLDER:
                case ENUM_LAST_SELECT_TYPE.NEWCURRENTFILE:
                    return dm_local.GetArrayListOfVirtualImagesByFolderName(filtercomplex.lastSelectedFolder);
                case ENUM_LAST_SELECT_TYPE.ALBUM:
                    return dm_local.GetArrayListOfVirtualImagesByAlbum(filtercomplex.lastSelectedAlbumId);
                case ENUM_LAST_SELECT_TYPE.KEYWORD:
                    return dm_local.GetArrayListOfVirtualImagesByKeyWord(filtercomplex.lastSelectedKeywordId);
                case ENUM_LAST_SELECT_TYPE.FILTERALBUM_YEAR:
                    return dm_local.GetArrayListOfVirtualImagesByYEAR(albumNode.intYear);
                case ENUM_LAST_SELECT_TYPE.FILTERALBUM_MONTH:
                    return dm_local.GetArrayListOfVirtualImagesByMONTH(albumNode.intYear, albumNode.intMonth);
                case ENUM_LAST_SELECT_TYPE.FILTERALBUM_DAY:
                    return dm_local.GetArrayListOfVirtualImagesByDAY(albumNode.intYear, albumNode.intMonth, albumNode.intDay);
                case ENUM_LAST_SELECT_TYPE.FILTERALBUM_ALL:
                    return dm_local.GetArrayListOfVirtualImagesByALL();
            }
            return new ArrayList();
        }

        /// <summary>
        /// Opens the album nodes stored as opened (ReadRootAlbumNodes calls it once the albums are
        /// in the tree).
        /// </summary>
        public void SetOpenedTreeNodeCallRecursive_Albums(TreeView tree)
        {
            foreach (TreeNode node in tree.Nodes)
            {
                SetOpenedTreeNodeRecursive_Albums(node);
            }
        }

        private void SetOpenedTreeNodeRecursive_Albums(TreeNode node)
        {
            AlbumNode albumNode = node as AlbumNode;
            if (albumNode != null && albumNode.opened == 1)
            {
                node.Expand();
            }
            foreach (TreeNode child in node.Nodes)
            {
                SetOpenedTreeNodeRecursive_Albums(child);
            }
        }

        /// <summary>
        /// Counts the photos selected in the images list into int_numberOfSelectedImages and the
        /// status bar.
        /// </summary>
        public void CollectSelectedImages()
        {
            int count = 0;
            if (form_ImagesList != null && form_ImagesList.itemThumbNailItem != null)
            {
                foreach (ShablonOfthabnails item in form_ImagesList.itemThumbNailItem)
                {
                    if (item.bool_selected)
                    {
                        count++;
                    }
                }
            }
            int_numberOfSelectedImages = count;
            SetToolStripStatusLabelText(toolStripStatusLabel_selectedphotos, count.ToString() + " selected");
        }

        /// <summary>
        /// Ctrl+A in the images list: every photo of the list is selected.
        /// </summary>
        public void Sel_SelectALL()
        {
            if (form_ImagesList != null)
            {
                form_ImagesList.SelectAll();
            }
        }

        /// <summary>
        /// A drag dropped onto the dock panel itself, outside the places that take it, ends with
        /// nothing done.
        /// </summary>
        private void dockPanel_DragDrop(object sender, DragEventArgs e)
        {
            _Dragging = false;
            _DragSource = 0;
        }
    }
}
