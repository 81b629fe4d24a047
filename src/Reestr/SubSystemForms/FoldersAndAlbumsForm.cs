/*
 * Shows the catalogue's folders, albums (with date nodes) and keywords as three trees, and each
 * tree drives what the images list shows. Selecting a node writes its kind and id into
 * MainForm.Instance.filtercomplex, then calls ShowThubnailsOfSelectedAlbumNode. Each selection
 * clears the other two trees. RefreshTrees rebuilds all three trees when the window becomes
 * visible, after a keyword is deleted, moved or given photos, and on a one-second timer whenever
 * the catalogue's signature string differs from the one stored at the last rebuild. The
 * boolIsFilling flag is shared by every piece of code that changes a selection itself, so the
 * AfterSelect handlers ignore those changes. Keyword drags use MainForm.Instance._Dragging and
 * _DragSource to tell a keyword move apart from photos dropped from the images list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr.SubSystemForms
{
    /// <summary>
    /// The organiser's window (View › Folders and albums, Organize mode): the catalogue's folders,
    /// the albums with the photos by date, and the keywords. Selecting a node puts it into
    /// MainForm.filtercomplex and fills the images list with its photos. Keywords can be added,
    /// deleted and moved (dragged onto another keyword or the root), and the photos
    /// selected in the images list are attached to a keyword by dragging them onto it.
    /// </summary>
    public class FoldersAndAlbumsForm : FormWindow
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label_Folders;
        private Label label_Albums;
        public TreeView treeView_Folders;
        public TreeView treeView_Albums;
        public TreeView treeView_Keywords;
        private ToolStrip toolStrip_Keywords;
        private Label label_Keywords;
        private ToolStripButton toolStripButton_AddKeyword;
        private ToolStripButton toolStripButton_AddSubKeyword;
        private ToolStripButton toolStripButton_DeleteKeyword;
        private Timer timer_CatalogueWatcher;

        /// <summary>
        /// Set while the trees are filled or their selection is cleared in code, so that no list is
        /// read for those selections.
        /// </summary>
        private bool boolIsFilling;
        /// <summary>
        /// The catalogue's counts when the trees were read last.
        /// </summary>
        private string strSignatureOfTheTrees;
        /// <summary>
        /// The keyword being dragged. It is set only while the blocking DoDragDrop call in ItemDrag
        /// runs, so DragOver and DragDrop can read it for a keyword move; otherwise it is null.
        /// </summary>
        private KeywordNode keywordNodeDragged;
        /// <summary>
        /// The node whose photos the images list shows.
        /// </summary>
        private TreeNode nodeShown;

        public FoldersAndAlbumsForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The layout stacks seven rows: 20-pixel labels, the folders tree at 30 percent, the
        /// albums and keywords trees at 35 percent each, and a 25-pixel tool strip above the
        /// keywords tree. The three keyword buttons share one Click handler that dispatches on
        /// their Tag, and DragEnter and DragOver share one handler. HideOnClose makes closing only
        /// hide the window, so VisibleChanged refreshes it when it is shown again. The watcher
        /// timer is enabled here with a 1000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label_Folders = new Label();
            this.treeView_Folders = new TreeView();
            this.label_Albums = new Label();
            this.label_Keywords = new Label();
            this.treeView_Albums = new TreeView();
            this.toolStrip_Keywords = new ToolStrip();
            this.toolStripButton_AddKeyword = new ToolStripButton();
            this.toolStripButton_AddSubKeyword = new ToolStripButton();
            this.toolStripButton_DeleteKeyword = new ToolStripButton();
            this.treeView_Keywords = new TreeView();
            this.timer_CatalogueWatcher = new Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip_Keywords.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label_Folders, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeView_Folders, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_Albums, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.treeView_Albums, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_Keywords, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.toolStrip_Keywords, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.treeView_Keywords, 0, 6);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new Size(250, 500);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label_Folders
            // 
            this.label_Folders.Dock = DockStyle.Fill;
            this.label_Folders.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label_Folders.Margin = new Padding(3, 0, 0, 0);
            this.label_Folders.Name = "label_Folders";
            this.label_Folders.Text = "Folders";
            this.label_Folders.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // treeView_Folders
            // 
            this.treeView_Folders.Dock = DockStyle.Fill;
            this.treeView_Folders.HideSelection = false;
            this.treeView_Folders.Margin = new Padding(0);
            this.treeView_Folders.Name = "treeView_Folders";
            this.treeView_Folders.TabIndex = 1;
            this.treeView_Folders.AfterSelect += new TreeViewEventHandler(this.treeView_Folders_AfterSelect);
            this.treeView_Folders.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // label_Albums
            // 
            this.label_Albums.Dock = DockStyle.Fill;
            this.label_Albums.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label_Albums.Margin = new Padding(3, 0, 0, 0);
            this.label_Albums.Name = "label_Albums";
            this.label_Albums.Text = "Albums";
            this.label_Albums.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // treeView_Albums
            // 
            this.treeView_Albums.Dock = DockStyle.Fill;
            this.treeView_Albums.HideSelection = false;
            this.treeView_Albums.Margin = new Padding(0);
            this.treeView_Albums.Name = "treeView_Albums";
            this.treeView_Albums.TabIndex = 2;
            this.treeView_Albums.AfterSelect += new TreeViewEventHandler(this.treeView_Albums_AfterSelect);
            this.treeView_Albums.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            // 
            // label_Keywords
            // 
            this.label_Keywords.Dock = DockStyle.Fill;
            this.label_Keywords.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label_Keywords.Margin = new Padding(3, 0, 0, 0);
            this.label_Keywords.Name = "label_Keywords";
            this.label_Keywords.Text = "Keywords";
            this.label_Keywords.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStrip_Keywords
            // 
            this.toolStrip_Keywords.Dock = DockStyle.Fill;
            this.toolStrip_Keywords.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip_Keywords.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton_AddKeyword,
            this.toolStripButton_AddSubKeyword,
            this.toolStripButton_DeleteKeyword});
            this.toolStrip_Keywords.Name = "toolStrip_Keywords";
            this.toolStrip_Keywords.RenderMode = ToolStripRenderMode.System;
            // 
            // toolStripButton_AddKeyword
            // 
            this.toolStripButton_AddKeyword.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_AddKeyword.Name = "toolStripButton_AddKeyword";
            this.toolStripButton_AddKeyword.Tag = "ADD";
            this.toolStripButton_AddKeyword.Text = "Add";
            this.toolStripButton_AddKeyword.ToolTipText = "Add a keyword at the root";
            this.toolStripButton_AddKeyword.Click += new EventHandler(this.toolStripButton_Keywords_Click);
            // 
            // toolStripButton_AddSubKeyword
            // 
            this.toolStripButton_AddSubKeyword.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_AddSubKeyword.Name = "toolStripButton_AddSubKeyword";
            this.toolStripButton_AddSubKeyword.Tag = "ADDSUB";
            this.toolStripButton_AddSubKeyword.Text = "Add inside";
            this.toolStripButton_AddSubKeyword.ToolTipText = "Add a keyword under the selected keyword";
            this.toolStripButton_AddSubKeyword.Click += new EventHandler(this.toolStripButton_Keywords_Click);
            // 
            // toolStripButton_DeleteKeyword
            // 
            this.toolStripButton_DeleteKeyword.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton_DeleteKeyword.Name = "toolStripButton_DeleteKeyword";
            this.toolStripButton_DeleteKeyword.Tag = "DELETE";
            this.toolStripButton_DeleteKeyword.Text = "Delete";
            this.toolStripButton_DeleteKeyword.ToolTipText = "Delete the selected keyword with the keywords under it";
            this.toolStripButton_DeleteKeyword.Click += new EventHandler(this.toolStripButton_Keywords_Click);
            // 
            // treeView_Keywords
            // 
            this.treeView_Keywords.AllowDrop = true;
            this.treeView_Keywords.Dock = DockStyle.Fill;
            this.treeView_Keywords.HideSelection = false;
            this.treeView_Keywords.Margin = new Padding(0);
            this.treeView_Keywords.Name = "treeView_Keywords";
            this.treeView_Keywords.TabIndex = 3;
            this.treeView_Keywords.AfterSelect += new TreeViewEventHandler(this.treeView_Keywords_AfterSelect);
            this.treeView_Keywords.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView_Keywords.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeView_Keywords_AfterLabelEdit);
            this.treeView_Keywords.ItemDrag += new ItemDragEventHandler(this.treeView_Keywords_ItemDrag);
            this.treeView_Keywords.DragEnter += new DragEventHandler(this.treeView_Keywords_DragOver);
            this.treeView_Keywords.DragOver += new DragEventHandler(this.treeView_Keywords_DragOver);
            this.treeView_Keywords.DragDrop += new DragEventHandler(this.treeView_Keywords_DragDrop);
            // 
            // timer_CatalogueWatcher
            // 
            this.timer_CatalogueWatcher.Enabled = true;
            this.timer_CatalogueWatcher.Interval = 1000;
            this.timer_CatalogueWatcher.Tick += new EventHandler(this.timer_CatalogueWatcher_Tick);
            // 
            // FoldersAndAlbumsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(250, 500);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DockAreas = ((DockAreas)(((DockAreas.Float | DockAreas.DockLeft) | DockAreas.DockRight)));
            this.HideOnClose = true;
            this.Name = "FoldersAndAlbumsForm";
            this.ShowInTaskbar = false;
            this.TabText = "Folders and albums";
            this.Tag = "FOLDERSANDALBUMS";
            this.Text = "Folders and albums";
            this.VisibleChanged += new EventHandler(this.FoldersAndAlbumsForm_VisibleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.toolStrip_Keywords.ResumeLayout(false);
            this.toolStrip_Keywords.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Filling the trees

        /// <summary>
        /// Reads the three trees again from the catalogue; the nodes that were expanded stay
        /// expanded and the node of the current selection stays selected.
        /// </summary>
        public void RefreshTrees()
        {
            // The signature is taken before the reads. If the catalogue changes while the trees
            // are being read, a later tick sees a different signature and refreshes again instead
            // of missing the change.
            strSignatureOfTheTrees = MainForm.Instance.dm_local.GetSignatureOfTheTrees();
            // Clearing and refilling nodes and restoring SelectedNode would otherwise run the
            // AfterSelect handlers, which would reset the filter and reload the images list in the
            // middle of the rebuild.
            boolIsFilling = true;
            foreach (TreeView tree in new TreeView[] { treeView_Folders, treeView_Albums, treeView_Keywords })
            {
                // Expansion, selection and the shown node are recorded as path keys before Clear,
                // because the nodes are recreated and can only be matched again by key.
                Hashtable expanded = new Hashtable();
                GetExpandedKeys(tree.Nodes, expanded);
                string selected = tree.SelectedNode == null ? null : GetKey(tree.SelectedNode);
                // nodeShown is carried over only by the tree that holds it; the other trees pass
                // null.
                string shown = (nodeShown == null || nodeShown.TreeView != tree) ? null : GetKey(nodeShown);

                tree.BeginUpdate();
                tree.Nodes.Clear();
                // The foreach variable is read-only and cannot be passed by ref, so a local copy
                // is handed to the read methods.
                TreeView local = tree;
                if (tree == treeView_Folders)
                {
                    MainForm.Instance.dm_local.ReadRootFolderNodes(ref local);
                }
                else if (tree == treeView_Albums)
                {
                    MainForm.Instance.dm_local.ReadRootAlbumNodes(ref local, -1, false);
                }
                else
                {
                    MainForm.Instance.dm_local.ReadRootKeywordNodes(ref local);
                }
                // The roots are open on the first filling.
                foreach (TreeNode root in tree.Nodes)
                {
                    // Count is also zero when the user had collapsed every node, so in that case
                    // the roots open again as well.
                    if (expanded.Count == 0) root.Expand();
                }
                // If the shown node's key is no longer found, nodeShown keeps referring to the
                // removed node.
                RestoreExpandedAndSelected(tree.Nodes, expanded, selected, shown, tree);
                tree.EndUpdate();
            }
            boolIsFilling = false;
        }

        /// <summary>
        /// A key of the node that stays the same when the trees are read again: its path of ids
        /// (folder id, album key, keyword id) from the root.
        /// </summary>
        private static string GetKey(TreeNode node)
        {
            // The key is built recursively from the root down. For example, folder 7 inside folder
            // 3 gives "F3/F7". Nodes of any other class are keyed by their text.
            string own;
            if (node is FolderNode)
            {
                own = "F" + ((FolderNode)node).IdFolders.ToString();
            }
            else if (node is AlbumNode)
            {
                // The node type is part of the key, so album and date nodes that share a string id
                // still get distinct keys.
                own = "A" + ((AlbumNode)node).NodeType.ToString() + ((AlbumNode)node).GetUniqStringId();
            }
            else if (node is KeywordNode)
            {
                own = "K" + ((KeywordNode)node).IdKeywords.ToString();
            }
            else
            {
                own = node.Text;
            }
            return node.Parent == null ? own : GetKey(node.Parent) + "/" + own;
        }

        private static void GetExpandedKeys(TreeNodeCollection nodes, Hashtable expanded)
        {
            // Children are walked even under collapsed nodes, so a nested expansion is restored
            // when its parent is opened again.
            foreach (TreeNode node in nodes)
            {
                if (node.IsExpanded)
                {
                    expanded[GetKey(node)] = true;
                }
                GetExpandedKeys(node.Nodes, expanded);
            }
        }

        private void RestoreExpandedAndSelected(TreeNodeCollection nodes, Hashtable expanded, string selected, string shown, TreeView tree)
        {
            foreach (TreeNode node in nodes)
            {
                string key = GetKey(node);
                if (expanded.ContainsKey(key))
                {
                    node.Expand();
                }
                if (key == selected)
                {
                    // This runs while boolIsFilling is still set by RefreshTrees, so the restored
                    // selection does not reload the images list.
                    tree.SelectedNode = node;
                }
                if (key == shown)
                {
                    nodeShown = node;
                }
                RestoreExpandedAndSelected(node.Nodes, expanded, selected, shown, tree);
            }
        }

        private void FoldersAndAlbumsForm_VisibleChanged(object sender, EventArgs e)
        {
            // When MainForm.Instance or its dm_local is not set, the refresh is skipped.
            if (Visible && MainForm.Instance != null && MainForm.Instance.dm_local != null)
            {
                RefreshTrees();
            }
        }

        /// <summary>
        /// When the counts or dates the trees show have changed in the catalogue (photos added by
        /// the background work, their dates found, photos removed, keywords attached), the trees
        /// are read again; not while a new keyword is named or something is dragged.
        /// </summary>
        private void timer_CatalogueWatcher_Tick(object sender, EventArgs e)
        {
            MainForm f = MainForm.Instance;
            // While LabelEdit is on, the new keyword has not been stored yet, and clearing the
            // tree would throw it away. During a drag, rebuilding would replace the nodes that the
            // drag handlers hold.
            if (!Visible || f == null || f.dm_local == null || treeView_Keywords.LabelEdit || f._Dragging)
            {
                return;
            }
            if (f.dm_local.GetSignatureOfTheTrees() != strSignatureOfTheTrees)
            {
                RefreshTrees();
            }
        }

        #endregion

        #region Selecting a folder, an album, a date or a keyword

        /// <summary>
        /// The selection of one tree ends the selection of the other two, so that choosing their
        /// node again is seen.
        /// </summary>
        private void ClearOtherSelections(TreeView tree)
        {
            // The flag goes back to false unconditionally. This is fine because the only callers
            // are AfterSelect handlers, which have already returned if a fill was under way.
            boolIsFilling = true;
            foreach (TreeView other in new TreeView[] { treeView_Folders, treeView_Albums, treeView_Keywords })
            {
                if (other != tree)
                {
                    other.SelectedNode = null;
                }
            }
            boolIsFilling = false;
        }

        /// <summary>
        /// A click on the node already selected whose photos the list does not show (a keyword
        /// just added stays selected) shows them.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeView tree = (TreeView)sender;
            if (e.Button != MouseButtons.Left || e.Node != tree.SelectedNode || e.Node == nodeShown)
            {
                return;
            }
            // The matching AfterSelect handler is called directly with a ByMouse action, so its
            // own checks apply unchanged.
            TreeViewEventArgs args = new TreeViewEventArgs(e.Node, TreeViewAction.ByMouse);
            if (tree == treeView_Folders) treeView_Folders_AfterSelect(tree, args);
            else if (tree == treeView_Albums) treeView_Albums_AfterSelect(tree, args);
            else treeView_Keywords_AfterSelect(tree, args);
        }

        private void treeView_Folders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FolderNode fn = e.Node as FolderNode;
            // Only FOLDERNODE nodes react; folder nodes of any other type leave the filter and the
            // list as they are.
            if (boolIsFilling || fn == null || fn.NodeType != FolderNodeTypes.FOLDERNODE)
            {
                return;
            }
            ClearOtherSelections(treeView_Folders);
            nodeShown = fn;
            MainForm.Instance.filtercomplex.currentType = ENUM_LAST_SELECT_TYPE.FOLDER;
            MainForm.Instance.filtercomplex.lastSelectedFolder = fn.FullFolderPath;
            MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
        }

        private void treeView_Albums_AfterSelect(object sender, TreeViewEventArgs e)
        {
            AlbumNode an = e.Node as AlbumNode;
            if (boolIsFilling || an == null)
            {
                return;
            }
            ClearOtherSelections(treeView_Albums);
            nodeShown = an;
            FilterComplex fc = MainForm.Instance.filtercomplex;
            // The four date node types map to the FILTERALBUM_* kinds and leave
            // lastSelectedAlbumId untouched. Any other album node counts as an album, and its
            // IdAlbums is stored.
            switch (an.NodeType)
            {
                case AlbumNodeTypes.DATEFILTERALBUM:
                    fc.currentType = ENUM_LAST_SELECT_TYPE.FILTERALBUM_ALL;
                    break;
                case AlbumNodeTypes.DATEFILTERALBUM_YEAR:
                    fc.currentType = ENUM_LAST_SELECT_TYPE.FILTERALBUM_YEAR;
                    break;
                case AlbumNodeTypes.DATEFILTERALBUM_MONTH:
                    fc.currentType = ENUM_LAST_SELECT_TYPE.FILTERALBUM_MONTH;
                    break;
                case AlbumNodeTypes.DATEFILTERALBUM_DAY:
                    fc.currentType = ENUM_LAST_SELECT_TYPE.FILTERALBUM_DAY;
                    break;
                default:
                    fc.currentType = ENUM_LAST_SELECT_TYPE.ALBUM;
                    fc.lastSelectedAlbumId = an.IdAlbums;
                    break;
            }
            // lastSelectedAlbum is set for every kind of album node, date nodes included.
            fc.lastSelectedAlbum = an;
            MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
        }

        private void treeView_Keywords_AfterSelect(object sender, TreeViewEventArgs e)
        {
            KeywordNode kn = e.Node as KeywordNode;
            // The root group node is ignored, so selecting it keeps the previous filter.
            if (boolIsFilling || kn == null || kn.NodeType != KeywordNodeTypes.KEYWORDNODE)
            {
                return;
            }
            ClearOtherSelections(treeView_Keywords);
            nodeShown = kn;
            MainForm.Instance.filtercomplex.currentType = ENUM_LAST_SELECT_TYPE.KEYWORD;
            MainForm.Instance.filtercomplex.lastSelectedKeywordId = kn.IdKeywords;
            MainForm.Instance.filtercomplex.lastSelectedKeyword = kn;
            MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
        }

        #endregion

        #region Keywords: add, delete, move, attach photos

        private KeywordNode GetSelectedKeyword()
        {
            KeywordNode kn = treeView_Keywords.SelectedNode as KeywordNode;
            // Null for the root group node or an empty selection, which makes "Add inside" and
            // "Delete" do nothing in those cases.
            return (kn != null && kn.NodeType == KeywordNodeTypes.KEYWORDNODE) ? kn : null;
        }

        private KeywordNode GetRootKeyword()
        {
            // Only top-level nodes are searched. Null means there is no root group, and AddKeyword
            // then puts the keyword at the top level.
            foreach (TreeNode node in treeView_Keywords.Nodes)
            {
                KeywordNode kn = node as KeywordNode;
                if (kn != null && kn.NodeType == KeywordNodeTypes.ROOTGROUPKEYWORNODE)
                {
                    return kn;
                }
            }
            return null;
        }

        private static void SetKeywordText(KeywordNode kn)
        {
            // For example, RealName "Sea" with 4 images gives "Sea (4)".
            kn.Text = kn.RealName + " (" + kn.NumberOfImages.ToString() + ")";
        }

        private void toolStripButton_Keywords_Click(object sender, EventArgs e)
        {
            // A new keyword whose name is still being typed is stored first, so it has its id.
            if (treeView_Keywords.SelectedNode != null) treeView_Keywords.SelectedNode.EndEdit(false);
            KeywordNode selected = GetSelectedKeyword();
            // An unknown tag does nothing.
            switch (((ToolStripItem)sender).Tag.ToString())
            {
                case "ADD":
                    AddKeyword(null);
                    break;
                case "ADDSUB":
                    if (selected != null) AddKeyword(selected);
                    break;
                case "DELETE":
                    if (selected != null) DeleteKeyword(selected);
                    break;
            }
        }

        /// <summary>
        /// Puts a new keyword at the root (parent null) or under parent and opens its name for
        /// editing; AfterLabelEdit stores it once the name is typed.
        /// </summary>
        public KeywordNode AddKeyword(KeywordNode parent)
        {
            KeywordNode kn = new KeywordNode("New keyword", KeywordNodeTypes.KEYWORDNODE);
            // For a root keyword, IdUpperKeywords is left as the constructor set it;
            // AfterLabelEdit treats -1 as the root.
            TreeNode place = parent == null ? GetRootKeyword() : parent;
            if (parent != null) kn.IdUpperKeywords = parent.IdKeywords;
            if (place == null)
            {
                treeView_Keywords.Nodes.Add(kn);
            }
            else
            {
                place.Nodes.Add(kn);
                place.Expand();
            }
            // The new node has no id until it is stored, so selecting it must not load photos; the
            // flag keeps AfterSelect out.
            boolIsFilling = true;
            treeView_Keywords.SelectedNode = kn;
            boolIsFilling = false;
            // LabelEdit stays on only while this name is typed; AfterLabelEdit turns it off, and
            // the watcher timer skips refreshing while it is on.
            treeView_Keywords.LabelEdit = true;
            // The edit box then shows the bare name, without the count suffix.
            kn.Text = kn.RealName;
            kn.BeginEdit();
            return kn;
        }

        /// <summary>
        /// Stores the new keyword under the name typed; an empty name keeps "New keyword".
        /// </summary>
        private void treeView_Keywords_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            treeView_Keywords.LabelEdit = false;
            KeywordNode kn = e.Node as KeywordNode;
            // Cancelling stops the TreeView from overwriting Text with the typed label;
            // SetKeywordText sets the text with its count at the end.
            e.CancelEdit = true;
            if (kn == null)
            {
                return;
            }
            // Escape gives a null label, so the keyword is still stored under its current
            // RealName.
            if (e.Label != null && e.Label.Trim().Length > 0)
            {
                kn.RealName = e.Label.Trim();
            }
            TreeView tree = treeView_Keywords;
            if (kn.IdUpperKeywords == -1)
            {
                MainForm.Instance.dm_local.AddNewGroupKeywordNodeToTheRoot(ref tree, ref kn);
            }
            else
            {
                MainForm.Instance.dm_local.AddNewGroupKeywordNode(ref tree, ref kn, kn.IdUpperKeywords);
            }
            // The signature is updated so that this addition alone does not make the timer rebuild
            // the trees.
            strSignatureOfTheTrees = MainForm.Instance.dm_local.GetSignatureOfTheTrees();
            SetKeywordText(kn);
        }

        /// <summary>
        /// Deletes the keyword with the keywords under it and their links to photos, once the user
        /// agrees.
        /// </summary>
        private void DeleteKeyword(KeywordNode kn)
        {
            if (MessageBox.Show(this, "Delete the keyword \"" + kn.RealName + "\" and the keywords under it? The photos stay.", Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteKeywordNow(kn);
            }
        }

        public void DeleteKeywordNow(KeywordNode kn)
        {
            MainForm.Instance.dm_local.DeleteKeywordNodeById(kn.IdKeywords);
            RefreshTrees();
            // The list is reshown whenever any keyword filter is active, not only when the deleted
            // keyword was the one shown.
            if (MainForm.Instance.filtercomplex.currentType == ENUM_LAST_SELECT_TYPE.KEYWORD)
            {
                MainForm.Instance.ShowThubnailsOfSelectedAlbumNode();
            }
        }

        /// <summary>
        /// Moves the keyword under newParent (the root when it is the root node).
        /// </summary>
        public void MoveKeyword(KeywordNode kn, KeywordNode newParent)
        {
            // For example, dropping onto keyword 5 stores 5 as the upper id, while dropping onto
            // the root group node stores -1. Callers check the target with CanMoveKeyword first.
            int upper = newParent.NodeType == KeywordNodeTypes.KEYWORDNODE ? newParent.IdKeywords : -1;
            MainForm.Instance.dm_local.UpdateKeywordNodeUpperIdByCurrentId(kn.IdKeywords, upper);
            RefreshTrees();
        }

        /// <summary>
        /// Attaches the photos selected in the images list to the keyword.
        /// </summary>
        public void AttachSelectedImagesToKeyword(KeywordNode kn)
        {
            ArrayList selected = new ArrayList();
            ImagesListForm list = MainForm.Instance.form_ImagesList;
            if (list != null && list.itemThumbNailItem != null)
            {
                foreach (ShablonOfthabnails item in list.itemThumbNailItem)
                {
                    // Items whose IdVirtualImages is zero or less are skipped. If nothing is left,
                    // the method returns without touching the catalogue or the trees.
                    if (item.bool_selected && item.virtualimageobject.IdVirtualImages > 0)
                    {
                        selected.Add(item.virtualimageobject);
                    }
                }
            }
            if (selected.Count == 0)
            {
                return;
            }
            MainForm.Instance.dm_local.AttachImageArrayListToKeyword(selected, kn.IdKeywords);
            // The refresh brings the new image counts into the keyword texts.
            RefreshTrees();
            if (MainForm.Instance.filtercomplex.currentType == ENUM_LAST_SELECT_TYPE.KEYWORD && MainForm.Instance.filtercomplex.lastSelectedKeywordId == kn.IdKeywords)
            {
                // Later, as the tile the photos were dragged from is still in its drag.
                BeginInvoke(new MethodInvoker(MainForm.Instance.ShowThubnailsOfSelectedAlbumNode));
            }
        }

        private void treeView_Keywords_ItemDrag(object sender, ItemDragEventArgs e)
        {
            KeywordNode kn = e.Item as KeywordNode;
            if (kn == null || kn.NodeType != KeywordNodeTypes.KEYWORDNODE)
            {
                return;
            }
            keywordNodeDragged = kn;
            MainForm.Instance._Dragging = true;
            MainForm.Instance._DragSource = MainForm.DRAGSOURCE_KEYWORDS;
            // DoDragDrop blocks until the drop or the cancel, so the resets below run in both
            // cases. The data is only the source constant as text; the handlers read _DragSource
            // instead.
            DoDragDrop(MainForm.DRAGSOURCE_KEYWORDS.ToString(), DragDropEffects.Move);
            MainForm.Instance._Dragging = false;
            MainForm.Instance._DragSource = 0;
            keywordNodeDragged = null;
        }

        /// <summary>
        /// The keyword node under the drop point, or null.
        /// </summary>
        private KeywordNode GetDropTarget(DragEventArgs e)
        {
            // The drag coordinates are in screen pixels and are converted to the tree's client
            // area. The result is null over empty space.
            Point p = treeView_Keywords.PointToClient(new Point(e.X, e.Y));
            return treeView_Keywords.GetNodeAt(p) as KeywordNode;
        }

        /// <summary>
        /// A keyword may move under the root or another keyword, but not under itself or a keyword
        /// below it, and not where it is already.
        /// </summary>
        private bool CanMoveKeyword(KeywordNode kn, KeywordNode target)
        {
            // target == kn.Parent means the keyword is already there. The loop walks up from the
            // target; for example, dragging A onto its grandchild C visits C, B, then A and
            // refuses. A target equal to kn is refused on the first step.
            if (kn == null || target == null || target == kn.Parent)
            {
                return false;
            }
            for (TreeNode node = target; node != null; node = node.Parent)
            {
                if (node == kn)
                {
                    return false;
                }
            }
            return true;
        }

        private void treeView_Keywords_DragOver(object sender, DragEventArgs e)
        {
            KeywordNode target = GetDropTarget(e);
            // None is the default, so a drag that no tracked source started is refused, and so is
            // one over empty space.
            e.Effect = DragDropEffects.None;
            if (!MainForm.Instance._Dragging || target == null)
            {
                return;
            }
            // Photos may land only on a KEYWORDNODE, not on the root group, whereas a keyword may
            // be moved onto the root group.
            if (MainForm.Instance._DragSource == MainForm.DRAGSOURCE_IMAGESLIST && target.NodeType == KeywordNodeTypes.KEYWORDNODE)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (MainForm.Instance._DragSource == MainForm.DRAGSOURCE_KEYWORDS && CanMoveKeyword(keywordNodeDragged, target))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void treeView_Keywords_DragDrop(object sender, DragEventArgs e)
        {
            KeywordNode target = GetDropTarget(e);
            // _DragSource is read before anything else because the checks below use it. _Dragging
            // is cleared on every drop, including drops over empty space.
            int source = MainForm.Instance._DragSource;
            MainForm.Instance._Dragging = false;
            if (target == null)
            {
                return;
            }
            if (source == MainForm.DRAGSOURCE_IMAGESLIST && target.NodeType == KeywordNodeTypes.KEYWORDNODE)
            {
                AttachSelectedImagesToKeyword(target);
            }
            else if (source == MainForm.DRAGSOURCE_KEYWORDS && CanMoveKeyword(keywordNodeDragged, target))
            {
                MoveKeyword(keywordNodeDragged, target);
            }
        }

        #endregion
    }
}
