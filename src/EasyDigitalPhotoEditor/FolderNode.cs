/*
 * A tree node for the photo editor's folder tree that carries folder data (ids, paths, names,
 * image count, creation time) next to its display text. Every constructor sets NodeType before
 * calling InitColorAndFonts, which picks font and fore colour from that type. Group nodes and
 * plain folder nodes get their own colour, and other types keep the TreeNode defaults. The
 * path-taking constructor also shows the virtual name as Text and keeps the full path in RealName.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Base for virtual folder. 
    /// </summary>
    public class FolderNode : TreeNode
    {

        public System.Guid guidID;
        /// <summary>
        /// IdFolders and IdUpperFolders start at -1 until a caller sets them.
        /// </summary>
        public int IdFolders = -1;
        public int IdUpperFolders = -1;
        public int NumberOfImages;
        public string FullFolderPath = "";
        public string VirtualName = "";
        public string RealName = "";
        /// <summary>
        /// Taken in local time when the node is constructed, not when it is added to a tree.
        /// </summary>
        public DateTime CreatedDate = DateTime.Now;
        public FolderNodeTypes NodeType;
        public string Type;
        public int npp;
        public int opened;

        /// <summary>
        /// Group nodes get the bluer colour (40, 40, 80) and folder nodes the greyer one (60, 60,
        /// 70).
        /// </summary>
        Color colorForeColorGroupNode = Color.FromArgb(40, 40, 80);
        Color colorForeColorNode = Color.FromArgb(60, 60, 70);

        /// <summary>
        /// Field initializers run before any constructor body, so these fonts and colours already
        /// exist when InitColorAndFonts assigns them. All nodes share the same two fonts.
        /// </summary>
        static Font fontGroupFoldeNode = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        static Font fontFoldeNode = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));



        /// <summary>
        /// Builds a plain folder node with an empty Type and opened set to 1.
        /// </summary>
        public FolderNode()
        {
            this.NodeType = FolderNodeTypes.FOLDERNODE;
            InitColorAndFonts();
            this.Type = "";
            this.opened = 1;
        }

        public FolderNode(FolderNodeTypes fnt)
        {
            this.NodeType = fnt;
            InitColorAndFonts();
            this.Type = "";
            this.opened = 1;
        }

        /// <summary>
        /// Reads NodeType, so it must run after NodeType is set. Types other than GROUPNODE and
        /// FOLDERNODE leave font and colour unchanged.
        /// </summary>
        public void InitColorAndFonts()
        {
            if (this.NodeType == FolderNodeTypes.GROUPNODE)
            {
                this.NodeFont = fontGroupFoldeNode;
                this.ForeColor = colorForeColorGroupNode;
                return;
            }
            else if (this.NodeType == FolderNodeTypes.FOLDERNODE)
            {
                this.NodeFont = fontFoldeNode;
                this.ForeColor = colorForeColorNode;
            }
        }

        /// <summary>
        /// Text shows strVirtualName, while FullFolderPath and RealName both hold strFullPath.
        /// </summary>
        public FolderNode(string strFullPath, string strVirtualName, FolderNodeTypes fnt)
        {


            this.VirtualName = strVirtualName;
            this.FullFolderPath = strFullPath;
            this.RealName = strFullPath;
            this.Text = strVirtualName;
            this.NodeType = fnt;
            InitColorAndFonts();
            this.Type = "";
            this.opened = 1;
        }




    }//FolderNode
}
