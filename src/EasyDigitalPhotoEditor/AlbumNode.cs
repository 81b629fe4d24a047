/*
 * Represents one entry of a tree control as a TreeNode that also carries album data: ids, name,
 * description, image count, dates and a node kind. Each constructor sets the kind first, and that
 * kind drives both the styling chosen by InitColorAndFonts and the key built by GetUniqStringId.
 * Date-filter nodes also use the day, month and year fields, which stay -1 until assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EasyDigitalPhotoEditor
{
    public class AlbumNode : TreeNode
    {
        public int IdAlbums;
        public Guid guidID;

        public int IdUpperAlbums;
        public string RealName;
        public string Description;
        public int NumberOfImages;
        public DateTime CreatedDate;
        public string Reserved1,Reserved2,Reserved3;

        /// <summary>
        /// Must be assigned before InitColorAndFonts runs, because that method reads it; each
        /// constructor sets it first.
        /// </summary>
        public AlbumNodeTypes NodeType;

        private Color colorForeColorGroupNode=Color.FromArgb(40, 40, 80);
        private Color colorForeColorNode =Color.FromArgb(60, 60, 70);
        public AlbumNode()
        {
            NodeType = AlbumNodeTypes.ALBUMNODE;
            NumberOfImages = 0;
            InitColorAndFonts();
            Type = "";
        }

        public AlbumNode(AlbumNodeTypes fnt)
        {
            NodeType = fnt;
            InitColorAndFonts();
            Type = "";
        }

        /// <summary>
        /// Only GROUPNODE and ALBUMNODE get a font and colour here; every other kind keeps the
        /// TreeNode defaults.
        /// </summary>
        public void InitColorAndFonts()
        {
            if (NodeType == AlbumNodeTypes.GROUPNODE)
            {
                NodeFont = fontGroupFoldeNode;
                ForeColor = colorForeColorGroupNode;
                return;
            }
            if (NodeType == AlbumNodeTypes.ALBUMNODE)
            {
                NodeFont = fontFoldeNode;
                ForeColor = colorForeColorNode;
                return;
            }

        }
        public string strStringUniqId="";
        /// <summary>
        /// Starts from IdAlbums and lets each later matching check overwrite it. Month and year
        /// keys also include the smaller units, so a month node with intDay -1 and intMonth 3
        /// yields "D-1M3". ALLALBUM and DATEFILTERALBUM both give "ALL".
        /// </summary>
        public string GetUniqStringId()
        {
            string strRet = this.IdAlbums.ToString();
            if (NodeType == AlbumNodeTypes.ALLALBUM)
            {
                strRet = "ALL";
            }
            if (NodeType == AlbumNodeTypes.DATEFILTERALBUM)
            {
                strRet = "ALL";
            }
            if (NodeType == AlbumNodeTypes.DATEFILTERALBUM_DAY)
            {
                strRet = "D" + this.intDay.ToString();
            }
            if (NodeType == AlbumNodeTypes.DATEFILTERALBUM_MONTH)
            {
                strRet = "D" + this.intDay.ToString() +"M"+this.intMonth.ToString();
            }
            if (NodeType == AlbumNodeTypes.DATEFILTERALBUM_YEAR)
            {
                strRet = "D" + this.intDay.ToString()+ "M" + this.intMonth.ToString() + "Y" + this.intYear.ToString();
            }

            return strRet;
        }
        public int intMonth = -1;
        public int intDay = -1;
        public int intYear = -1;
        private static Font fontGroupFoldeNode = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        private static Font fontFoldeNode = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        public AlbumNode(string strVirtualName,AlbumNodeTypes fnt)
        {
            this.RealName = strVirtualName;
            // NumberOfImages is still 0 here, so "Trips" displays as "Trips (0)"; this constructor
            // does not refresh the text when the count changes.
            this.Text = strVirtualName + " (" + this.NumberOfImages.ToString() + ")";
            NodeType = fnt;
            InitColorAndFonts();
            Type = "";
            opened = 1;
        }
        public int npp;
        public int opened;
        public string Type;
    }
}
