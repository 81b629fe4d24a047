using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Reestr;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// One tile of the images list (ImagesListForm): the photo's thumbnail with its rating stars and
    /// colour label in panel1, its name in label_filename, and the selected look while IsActive.
    /// Click selects only this photo, Ctrl+click adds or removes it, Shift+click selects the range
    /// from the last clicked photo; double-click shows the photo in the main view; dragging carries
    /// the selected photos (onto a keyword of the folders and albums window).
    /// </summary>
    public class ThumbnailImageViewer : UserControl
    {
        public VirtualImagesObject virtualimageObject;
        public Panel panel1;
        public Label label_filename;
        public ToolTip toolTip1;
        /// <summary>
        /// The side of the thumbnail box; tiles stand sizepix + 6 pixels apart.
        /// </summary>
        public int sizepix;
        /// <summary>
        /// The index in the list of the photo the tile shows.
        /// </summary>
        public int pozition;
        /// <summary>
        /// Set when the tile shows another photo or the photo got its thumbnail: the thumbnail is
        /// read again when the tile is drawn next.
        /// </summary>
        public bool boolIsImageChanged;
        public bool boolCanMoveFromCurrentPosition;

        private bool isActive;
        private Image imageThumbnail;
        private bool boolMouseIsDown;
        private Point pointMouseDown;

        /// <summary>
        /// The photo clicked last without Shift, where a Shift+click range starts.
        /// </summary>
        private static int intIdOfLastClicked = -1;

        private static readonly Color colorNormal = Color.FromArgb(236, 236, 236);
        private static readonly Color colorSelected = Color.FromArgb(160, 190, 230);
        private static readonly Color colorHover = Color.FromArgb(215, 225, 240);
        private static readonly Color[] ColorLabelColors = { Color.Empty, Color.Red, Color.Gold, Color.LimeGreen, Color.DodgerBlue, Color.DarkViolet };
        private const int intHeightOfMarks = 12;

        public ThumbnailImageViewer(int pozition, string fullName, int width, int height)
        {
            this.pozition = pozition;
            this.sizepix = width;
            InitializeComponent();
            this.label_filename.Text = Path.GetFileNameWithoutExtension(fullName);
            this.Size = new Size(width + 7, height + label_filename.Height + 6);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label_filename = new Label();
            this.toolTip1 = new ToolTip();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            this.panel1.Resize += new EventHandler(this.panel1_Resize);
            // 
            // label_filename
            // 
            this.label_filename.AutoEllipsis = true;
            this.label_filename.Dock = DockStyle.Bottom;
            this.label_filename.Font = new Font("Tahoma", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label_filename.Margin = new Padding(0);
            this.label_filename.Name = "label_filename";
            this.label_filename.Size = new Size(100, 14);
            this.label_filename.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ThumbnailImageViewer
            // 
            this.BackColor = colorNormal;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_filename);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "ThumbnailImageViewer";
            this.Padding = new Padding(3);
            foreach (Control c in new Control[] { this, this.panel1, this.label_filename })
            {
                c.MouseDown += new MouseEventHandler(this.Tile_MouseDown);
                c.MouseMove += new MouseEventHandler(this.Tile_MouseMove);
                c.MouseUp += new MouseEventHandler(this.Tile_MouseUp);
                c.MouseDoubleClick += new MouseEventHandler(this.Tile_MouseDoubleClick);
                c.MouseEnter += new EventHandler(this.Tile_MouseEnter);
                c.MouseLeave += new EventHandler(this.Tile_MouseLeave);
            }
            this.panel1.MouseWheel += new MouseEventHandler(this.Tile_MouseWheel);
            this.label_filename.MouseWheel += new MouseEventHandler(this.Tile_MouseWheel);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selected: the tile has the selected look.
        /// </summary>
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                isActive = value;
                SetColorNormal();
            }
        }

        /// <summary>
        /// The look of the tile without the mouse over it: selected or not.
        /// </summary>
        public void SetColorNormal()
        {
            BackColor = isActive ? colorSelected : colorNormal;
            panel1.Invalidate();
        }

        /// <summary>
        /// Places the tile for the photo at position of the list, the list being scrolled to
        /// scrollX (AutoScrollPosition.X, 0 or negative).
        /// </summary>
        public void MoveToPosition(int position, int scrollX)
        {
            pozition = position;
            Location = new Point(position * (sizepix + 6) + scrollX, 0);
            panel1.Invalidate();
        }

        /// <summary>
        /// Frees the thumbnail and the tooltip before the tile is disposed.
        /// </summary>
        public void destructor()
        {
            if (imageThumbnail != null)
            {
                imageThumbnail.Dispose();
                imageThumbnail = null;
            }
            toolTip1.Dispose();
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            panel1.Invalidate();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (virtualimageObject == null)
            {
                return;
            }
            if (boolIsImageChanged)
            {
                boolIsImageChanged = false;
                if (imageThumbnail != null)
                {
                    imageThumbnail.Dispose();
                }
                imageThumbnail = MainForm.Instance.GetCurrentRezizedImageThumbNailById(virtualimageObject);
            }

            Graphics g = e.Graphics;
            Rectangle box = new Rectangle(0, 0, panel1.ClientSize.Width, panel1.ClientSize.Height - intHeightOfMarks);
            if (box.Width <= 2 || box.Height <= 2)
            {
                return;
            }
            if (imageThumbnail != null)
            {
                double k = Math.Min((double)box.Width / imageThumbnail.Width, (double)box.Height / imageThumbnail.Height);
                int w = Math.Max(1, (int)(imageThumbnail.Width * k));
                int h = Math.Max(1, (int)(imageThumbnail.Height * k));
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(imageThumbnail, box.X + (box.Width - w) / 2, box.Y + (box.Height - h) / 2, w, h);
            }
            else
            {
                g.DrawRectangle(Pens.Silver, box.X + 4, box.Y + 4, box.Width - 9, box.Height - 9);
            }

            // Rating stars at the left of the bottom row, the colour label at its right.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int y = panel1.ClientSize.Height - intHeightOfMarks + 1;
            for (int i = 0; i < 5; i++)
            {
                PointF[] star = GetStar(new RectangleF(1 + i * 10, y, 9, 9));
                if (i < virtualimageObject.Rating)
                {
                    g.FillPolygon(Brushes.Goldenrod, star);
                }
                else
                {
                    g.DrawPolygon(Pens.Silver, star);
                }
            }
            if (virtualimageObject.ColorMark > 0 && virtualimageObject.ColorMark < ColorLabelColors.Length)
            {
                using (Brush brush = new SolidBrush(ColorLabelColors[virtualimageObject.ColorMark]))
                {
                    g.FillRectangle(brush, panel1.ClientSize.Width - 12, y, 10, 9);
                }
            }
        }

        private static PointF[] GetStar(RectangleF r)
        {
            PointF[] points = new PointF[10];
            float cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            for (int i = 0; i < 10; i++)
            {
                double radius = (i % 2 == 0) ? r.Width / 2 : r.Width / 5;
                double angle = -Math.PI / 2 + i * Math.PI / 5;
                points[i] = new PointF(cx + (float)(radius * Math.Cos(angle)), cy + (float)(radius * Math.Sin(angle)));
            }
            return points;
        }

        private void Tile_MouseEnter(object sender, EventArgs e)
        {
            if (!isActive)
            {
                BackColor = colorHover;
            }
        }

        private void Tile_MouseLeave(object sender, EventArgs e)
        {
            SetColorNormal();
        }

        private void Tile_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || virtualimageObject == null)
            {
                return;
            }
            Reestr.SubSystemForms.ImagesListForm list = MainForm.Instance.form_ImagesList;
            Keys modifiers = Control.ModifierKeys;
            if ((modifiers & Keys.Shift) == Keys.Shift && intIdOfLastClicked >= 0)
            {
                list.SelectRangeOfElements(intIdOfLastClicked, virtualimageObject.IdVirtualImages);
            }
            else if ((modifiers & Keys.Control) == Keys.Control)
            {
                list.SelectOneMoreElement(virtualimageObject);
                intIdOfLastClicked = virtualimageObject.IdVirtualImages;
            }
            else
            {
                list.SelectOnlyOneElement(virtualimageObject);
                intIdOfLastClicked = virtualimageObject.IdVirtualImages;
            }
            MainForm.Instance.CollectSelectedImages();

            boolMouseIsDown = true;
            pointMouseDown = Control.MousePosition;
        }

        /// <summary>
        /// Pressed and moved further than the system's drag distance: the selected photos are
        /// dragged (MainForm._Dragging, _DragSource) until they are dropped.
        /// </summary>
        private void Tile_MouseMove(object sender, MouseEventArgs e)
        {
            if (!boolMouseIsDown || e.Button != MouseButtons.Left)
            {
                return;
            }
            Point p = Control.MousePosition;
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(p.X - pointMouseDown.X) < drag.Width && Math.Abs(p.Y - pointMouseDown.Y) < drag.Height)
            {
                return;
            }
            boolMouseIsDown = false;
            MainForm.Instance._Dragging = true;
            MainForm.Instance._DragSource = MainForm.DRAGSOURCE_IMAGESLIST;
            DoDragDrop(MainForm.DRAGSOURCE_IMAGESLIST.ToString(), DragDropEffects.Copy);
            MainForm.Instance._Dragging = false;
            MainForm.Instance._DragSource = 0;
        }

        private void Tile_MouseUp(object sender, MouseEventArgs e)
        {
            boolMouseIsDown = false;
        }

        /// <summary>
        /// The wheel over a tile scrolls the list it lies in by one tile a notch, as a wheel the
        /// tile does not use does on Windows.
        /// </summary>
        private void Tile_MouseWheel(object sender, MouseEventArgs e)
        {
            ScrollableControl list = Parent as ScrollableControl;
            if (list == null || e.Delta == 0)
            {
                return;
            }
            int x = -list.AutoScrollPosition.X - Math.Sign(e.Delta) * (sizepix + 6);
            list.AutoScrollPosition = new Point(Math.Max(0, x), 0);
            HandledMouseEventArgs handled = e as HandledMouseEventArgs;
            if (handled != null)
            {
                handled.Handled = true;
            }
        }

        private void Tile_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && virtualimageObject != null)
            {
                MainForm.Instance.SetCurrentImageObjectAndRefreshMainView(virtualimageObject);
            }
        }
    }
}
