/*
 * Shows the current photo in a docked document window whose image control fills it, fits the photo
 * to the window, pans with the left button and leaves the wheel to MainForm. A paint handler on
 * the control's drawing board draws the overlays straight from the public fields, so callers set
 * intStarRating, intColorLabel or the show flags and then call UpdateCurrentRating or
 * UpdateCurrentColorMark to repaint. Wheel turns are forwarded to MainForm.Instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr.SubSystemForms
{
    /// <summary>
    /// The main photo view: the document of MainForm.dockPanel, showing the current photo in
    /// myImageControl1 with its rating stars and colour label (intStarRating, intColorLabel) and
    /// the metadata line drawn over it while Options › Main view window allows them.
    /// </summary>
    public class MainPhotoViewWindow : FormWindow
    {
        public MyImageControl myImageControl1;
        public int intStarRating;
        /// <summary>
        /// 0 none, 1 red, 2 yellow, 3 green, 4 blue, 5 violet.
        /// </summary>
        public int intColorLabel;
        public bool boolShowRatingStars = true;
        public bool boolShowMetadata = true;
        public string strMetadata = "";

        /// <summary>
        /// Indexed by intColorLabel; slot 0 is never drawn, because painting needs an index above
        /// 0.
        /// </summary>
        private static readonly Color[] ColorLabelColors = { Color.Empty, Color.Red, Color.Gold, Color.LimeGreen, Color.DodgerBlue, Color.DarkViolet };

        public MainPhotoViewWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The context menu is attached only if MainForm.Instance already exists when this window
        /// is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.myImageControl1 = new MyImageControl();
            this.SuspendLayout();
            // 
            // myImageControl1
            // 
            this.myImageControl1.Dock = DockStyle.Fill;
            this.myImageControl1.Margin = new Padding(0);
            this.myImageControl1.Name = "myImageControl1";
            this.myImageControl1.PanButton = MouseButtons.Left;
            this.myImageControl1.PanMode = true;
            this.myImageControl1.ScrollbarsVisible = false;
            this.myImageControl1.StretchImageToFit = true;
            this.myImageControl1.ZoomOnMouseWheel = false;
            this.myImageControl1.DrawingBoard1.Paint += new PaintEventHandler(this.DrawingBoard1_Paint);
            this.myImageControl1.DrawingBoard1.MouseWheel += new MouseEventHandler(this.DrawingBoard1_MouseWheel);
            if (MainForm.Instance != null) this.myImageControl1.DrawingBoard1.ContextMenuStrip = MainForm.Instance.CreateMainViewContextMenu();
            // 
            // MainPhotoViewWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 600);
            this.CloseButtonVisible = false;
            this.Controls.Add(this.myImageControl1);
            this.DockAreas = DockAreas.Document;
            this.HideOnClose = true;
            this.Name = "MainPhotoViewWindow";
            this.Tag = "MAINPHOTOVIEW";
            this.TabText = "Main photo view";
            this.Text = "Main photo view";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only strMetadata is refreshed here (empty when there is no current image object);
        /// intStarRating is read at paint time, so it must be set before this call.
        /// </summary>
        public void UpdateCurrentRating()
        {
            // Called whenever the view shows another photo: its metadata line comes with it.
            VirtualImagesObject vio = MainForm.Instance.currentImageObject;
            strMetadata = vio == null ? "" : vio.str_submetadataString;
            myImageControl1.DrawingBoard1.InvalidateSafe();
        }

        /// <summary>
        /// Only repaints; set intColorLabel first, since the paint handler reads it.
        /// </summary>
        public void UpdateCurrentColorMark()
        {
            myImageControl1.DrawingBoard1.InvalidateSafe();
        }

        /// <summary>
        /// The image control has its own wheel zoom turned off, so MainForm alone decides what the
        /// wheel does.
        /// </summary>
        private void DrawingBoard1_MouseWheel(object sender, MouseEventArgs e)
        {
            MainForm.Instance.MainPhotoView_MouseWheel(e);
        }

        /// <summary>
        /// Draws the overlays over the photo: five stars with intStarRating of them filled and the
        /// colour label at the top left, the metadata line at the bottom left.
        /// </summary>
        private void DrawingBoard1_Paint(object sender, PaintEventArgs e)
        {
            // With no photo no overlays are drawn, so an old metadata line never shows over an
            // empty view.
            if (myImageControl1.Image == null) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (boolShowRatingStars)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Star boxes are 18 px wide every 20 px, at x = 8, 28, 48, 68 and 88, so the
                    // last ends at 106, just left of the colour square at 112.
                    PointF[] star = GetStarPoints(new RectangleF(8 + i * 20, 8, 18, 18));
                    // With intStarRating = 3, stars 0 to 2 are gold and 3 to 4 translucent white;
                    // 0 or less fills none, and 5 or more fills all.
                    using (Brush brush = new SolidBrush(i < intStarRating ? Color.Gold : Color.FromArgb(90, Color.White)))
                    {
                        g.FillPolygon(brush, star);
                    }
                    g.DrawPolygon(Pens.Black, star);
                }
                // Values outside 1 to 5 draw no square rather than overrunning the array.
                if (intColorLabel > 0 && intColorLabel < ColorLabelColors.Length)
                {
                    using (Brush brush = new SolidBrush(ColorLabelColors[intColorLabel]))
                    {
                        g.FillRectangle(brush, 112, 10, 14, 14);
                    }
                    g.DrawRectangle(Pens.Black, 112, 10, 14, 14);
                }
            }

            if (boolShowMetadata && !string.IsNullOrEmpty(strMetadata))
            {
                Control board = (Control)sender;
                SizeF size = g.MeasureString(strMetadata, Font);
                float y = board.Height - size.Height - 8;
                // A black copy 1 px right and down, then white on top, keeps the text readable on
                // both light and dark photos.
                g.DrawString(strMetadata, Font, Brushes.Black, 9, y + 1);
                g.DrawString(strMetadata, Font, Brushes.White, 8, y);
            }
        }

        private static PointF[] GetStarPoints(RectangleF bounds)
        {
            PointF[] points = new PointF[10];
            float cx = bounds.X + bounds.Width / 2, cy = bounds.Y + bounds.Height / 2;
            for (int i = 0; i < 10; i++)
            {
                // Even points sit on the outer radius (half the width) and odd points on the inner
                // radius (a fifth), starting at the top and stepping 36°; an 18 px box gives radii
                // 9 and 3.6.
                double radius = (i % 2 == 0 ? bounds.Width / 2 : bounds.Width / 5);
                double angle = -Math.PI / 2 + i * Math.PI / 5;
                points[i] = new PointF((float)(cx + radius * Math.Cos(angle)), (float)(cy + radius * Math.Sin(angle)));
            }
            return points;
        }
    }
}
