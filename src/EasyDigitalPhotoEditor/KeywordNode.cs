using System;
using System.Windows.Forms;
using System.Drawing;
// Represent a node in a index tree. Mostly, it can be a folder or a keyword
// This class is extended of a TreeNode class.
namespace EasyDigitalPhotoEditor
{
    public class KeywordNode : TreeNode
    {
        public int
            IdKeywords = -1,
            IdUpperKeywords = -1,
            npp,
            NumberOfImages,
            opened;

        public string
            RealName = "",
            Type;

        public Guid guidID;

        public DateTime
            CreatedDate = DateTime.Now,
            LastSelected = DateTime.Now;

        public string
            SortDirection = "",
            SortType = "",
            Genealogy = "",
            Reserved1 = "",
            Reserved2 = "",
            Reserved3 = "";
        public KeywordNodeTypes NodeType;

        Color
            colorForeColorGroupNode = Color.FromArgb(40, 40, 80),
            colorForeColorNode = Color.FromArgb(60, 60, 70);
        /// <summary>
        /// Both fonts are built with the same settings, so groups and keywords differ only by
        /// colour. All nodes share the same two Font objects.
        /// </summary>
        static Font
            fontGroupFoldeNode = new System.Drawing.Font("Tahoma",
                8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
            fontFoldeNode = new System.Drawing.Font("Tahoma",
                8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));

        public KeywordNode()
        {
            NodeType = KeywordNodeTypes.KEYWORDNODE;
            NumberOfImages = 0;
            InitColorAndFonts();
            Type = AEConstants.EMPTY_STRING;
        }
        /// <summary>
        /// Unlike the default constructor, NumberOfImages is not set here and stays at the int
        /// default of zero.
        /// </summary>
        public KeywordNode(KeywordNodeTypes fnt)
        {
            NodeType = fnt;
            InitColorAndFonts();
            Type = AEConstants.EMPTY_STRING;
        }
        /// <summary>
        /// Only GROUPNODE and KEYWORDNODE get a font and colour; any other node type keeps the
        /// TreeNode defaults.
        /// </summary>
        public void InitColorAndFonts()
        {
            if (NodeType == KeywordNodeTypes.GROUPNODE)
            {
                NodeFont = fontGroupFoldeNode;
                ForeColor = colorForeColorGroupNode;
            }
            else if (NodeType == KeywordNodeTypes.KEYWORDNODE)
            {
                NodeFont = fontFoldeNode;
                ForeColor = colorForeColorNode;
            }
        }
        /// <summary>
        /// RealName keeps the bare name, since Text also carries the image count.
        /// </summary>
        public KeywordNode(string strVirtualName, KeywordNodeTypes fnt)
        {
            RealName = strVirtualName;
            // The count is read here, before anything can set it, so a new node's label always
            // ends in " (0)"; the label is not refreshed when NumberOfImages changes later.
            this.Text = strVirtualName + " (" + NumberOfImages.ToString() + ")";
            NodeType = fnt;
            InitColorAndFonts();
            Type = AEConstants.EMPTY_STRING;
            opened = AEConstants.ONE_VALUE;
        }
    }
}
