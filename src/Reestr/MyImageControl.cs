/*
 * Wraps a drawing board in a two-by-two table, with the vertical scroll bar in the second column
 * and the horizontal one in the second row, and passes zoom, origin, pan and fit settings straight
 * through to the board. When the board reports a view change, its visible source rectangle is
 * copied onto the bars; when the user scrolls, the two bar values become the board's new origin.
 * While the bars are being written, updatingScrollBars makes ScrollBar_Scroll ignore scrolling.
 * Hiding the bars collapses their row and column to zero size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Reestr
{
    /// <summary>
    /// A zoom-and-pan picture box: DrawingBoard1 shows the image, with scroll bars beside it in
    /// TableLayoutPanel1 while ScrollbarsVisible. Used by the main photo view and the before/after
    /// views of the edit panels.
    /// </summary>
    public class MyImageControl : UserControl
    {
        public DrawingBoard DrawingBoard1;
        public TableLayoutPanel TableLayoutPanel1;
        private HScrollBar hScrollBar1;
        private VScrollBar vScrollBar1;
        /// <summary>
        /// Starts true, so the constructor's call to ShowScrollBars leaves the bars shown.
        /// </summary>
        private bool scrollbarsVisible = true;
        private Image initialImage;
        /// <summary>
        /// Set only while DrawingBoard1_ViewChanged writes the bars.
        /// </summary>
        private bool updatingScrollBars;

        public MyImageControl()
        {
            InitializeComponent();
            // Applies scrollbarsVisible to the table styles and bar visibility after the designer
            // code has sized the row and column for visible bars.
            ShowScrollBars();
        }

        private void InitializeComponent()
        {
            this.TableLayoutPanel1 = new TableLayoutPanel();
            this.DrawingBoard1 = new DrawingBoard();
            this.hScrollBar1 = new HScrollBar();
            this.vScrollBar1 = new VScrollBar();
            this.TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, SystemInformation.VerticalScrollBarWidth));
            this.TableLayoutPanel1.RowCount = 2;
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, SystemInformation.HorizontalScrollBarHeight));
            this.TableLayoutPanel1.Controls.Add(this.DrawingBoard1, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.vScrollBar1, 1, 0);
            this.TableLayoutPanel1.Controls.Add(this.hScrollBar1, 0, 1);
            this.TableLayoutPanel1.Dock = DockStyle.Fill;
            this.TableLayoutPanel1.Margin = new Padding(0);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            // 
            // DrawingBoard1
            // 
            this.DrawingBoard1.Dock = DockStyle.Fill;
            this.DrawingBoard1.Margin = new Padding(0);
            this.DrawingBoard1.Name = "DrawingBoard1";
            this.DrawingBoard1.ViewChanged += new EventHandler(this.DrawingBoard1_ViewChanged);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = DockStyle.Fill;
            this.hScrollBar1.Margin = new Padding(0);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Scroll += new ScrollEventHandler(this.ScrollBar_Scroll);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = DockStyle.Fill;
            this.vScrollBar1.Margin = new Padding(0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.ScrollBar_Scroll);
            // 
            // MyImageControl
            // 
            this.Controls.Add(this.TableLayoutPanel1);
            this.Name = "MyImageControl";
            this.Size = new Size(300, 300);
            this.TableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public Image Image
        {
            // Reads the board's m_OriginalImage field directly, while the setter goes through
            // SetImage.
            get { return DrawingBoard1.m_OriginalImage; }
            set { DrawingBoard1.SetImage(value); }
        }

        /// <summary>
        /// The image the control starts with; setting one shows it.
        /// </summary>
        public Image initialimage
        {
            get { return initialImage; }
            set
            {
                initialImage = value;
                // A null value is stored but does not clear the image already shown.
                if (value != null) Image = value;
            }
        }

        public double ZoomFactor
        {
            get { return DrawingBoard1.ZoomFactor; }
            set { DrawingBoard1.ZoomFactor = value; }
        }

        public PointF Origin
        {
            get { return DrawingBoard1.Origin; }
            set { DrawingBoard1.Origin = value; }
        }

        public MouseButtons PanButton
        {
            get { return DrawingBoard1.PanButton; }
            set { DrawingBoard1.PanButton = value; }
        }

        public bool PanMode
        {
            get { return DrawingBoard1.PanMode; }
            set { DrawingBoard1.PanMode = value; }
        }

        public bool ScrollbarsVisible
        {
            get { return scrollbarsVisible; }
            set
            {
                scrollbarsVisible = value;
                ShowScrollBars();
            }
        }

        public bool StretchImageToFit
        {
            get { return DrawingBoard1.StretchImageToFit; }
            set { DrawingBoard1.StretchImageToFit = value; }
        }

        public bool ZoomOnMouseWheel
        {
            get { return DrawingBoard1.ZoomOnMouseWheel; }
            set { DrawingBoard1.ZoomOnMouseWheel = value; }
        }

        private void ShowScrollBars()
        {
            // A size of 0 collapses the column and row, so the board fills the whole control.
            TableLayoutPanel1.ColumnStyles[1].Width = scrollbarsVisible ? SystemInformation.VerticalScrollBarWidth : 0;
            TableLayoutPanel1.RowStyles[1].Height = scrollbarsVisible ? SystemInformation.HorizontalScrollBarHeight : 0;
            hScrollBar1.Visible = scrollbarsVisible;
            vScrollBar1.Visible = scrollbarsVisible;
        }

        /// <summary>
        /// The scroll bars run over the image in image pixels; their thumb is the part shown.
        /// </summary>
        private void DrawingBoard1_ViewChanged(object sender, EventArgs e)
        {
            // When the call arrives off the UI thread it is dropped, not marshalled, so the bars
            // keep their old state until the next change on the UI thread.
            if (!scrollbarsVisible || InvokeRequired) return;
            updatingScrollBars = true;
            Rectangle src = DrawingBoard1.SrcRect;
            // Example: image 2000 wide, SrcRect.X 500, Width 800 gives Maximum 1999, LargeChange
            // 800, SmallChange 80, Value min(500, 1200) = 500.
            SetScrollBar(hScrollBar1, src.X, src.Width, ImageWidthOrHeight(true));
            SetScrollBar(vScrollBar1, src.Y, src.Height, ImageWidthOrHeight(false));
            updatingScrollBars = false;
        }

        private int ImageWidthOrHeight(bool width)
        {
            Image img = DrawingBoard1.m_OriginalImage;
            // Returning 0 makes SetScrollBar disable the bar.
            if (img == null) return 0;
            // A disposed image counts as none.
            try { return width ? img.Width : img.Height; }
            catch (ArgumentException) { return 0; }
        }

        private static void SetScrollBar(ScrollBar bar, int value, int shown, int total)
        {
            // Disabled when nothing is shown or the whole extent already fits.
            bar.Enabled = shown > 0 && shown < total;
            bar.Minimum = 0;
            // With Maximum total-1 and LargeChange shown, the user can reach at most total-shown,
            // e.g. 2000-800 = 1200, which matches the clamp on Value.
            bar.Maximum = Math.Max(0, total - 1);
            bar.LargeChange = Math.Max(1, shown);
            bar.SmallChange = Math.Max(1, shown / 10);
            // Clamped to 0..total-shown, so assigning Value stays inside Minimum..Maximum even
            // when shown exceeds total.
            bar.Value = Math.Max(0, Math.Min(value, Math.Max(0, total - shown)));
        }

        private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (updatingScrollBars) return;
            // Both coordinates are taken from the bars, so scrolling one axis keeps the other
            // where its bar stands.
            DrawingBoard1.Origin = new PointF(hScrollBar1.Value, vScrollBar1.Value);
        }
    }
}
