using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Reestr
{
    /// <summary>
    /// The surface of MyImageControl that draws m_OriginalImage zoomed by ZoomFactor. An image
    /// smaller than the board is centred; of a larger one the board shows the part whose top-left
    /// image point is Origin, and dragging with PanButton moves that part. SrcRect is the part of
    /// the image shown (image pixels) and DestRect where it is drawn (board pixels).
    /// </summary>
    public class DrawingBoard : Control
    {
        /// <summary>
        /// One zoom step; ZoomIn and ZoomOut multiply or divide by it, and MainForm.ZoomValuesArray
        /// holds its powers from -30 to 30.
        /// </summary>
        public const double ZoomStep = 1.1;
        public static readonly double MinZoomFactor = Math.Pow(ZoomStep, -30);
        public static readonly double MaxZoomFactor = Math.Pow(ZoomStep, 30);

        private enum AutoZoom { None, Fit, Fill }

        public Image m_OriginalImage;
        // The 32-bit copy of m_OriginalImage that OnPaint draws: libgdiplus draws a 24-bit JPEG at
        // some origins as nothing.
        private Image paintImage;
        /// <summary>
        /// While true the navigator window is redrawn whenever the shown part changes.
        /// </summary>
        public bool boolIsThisLinkedWithNavigatorTool;
        public MouseButtons PanButton = MouseButtons.Left;
        public bool PanMode = true;
        public bool ZoomOnMouseWheel = true;

        /// <summary>
        /// Raised whenever the image, the zoom or the shown part changes.
        /// </summary>
        public event EventHandler ViewChanged;

        private Size imageSize = Size.Empty;
        private double zoomFactor = 1;
        private PointF origin = PointF.Empty;
        // Fit and Fill are kept: a new image or a new board size is fitted or filled again.
        private AutoZoom autoZoom = AutoZoom.None;
        private bool isPanning;
        private Point panStart;
        private PointF panStartOrigin;

        public DrawingBoard()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.DimGray;
        }

        public double ZoomFactor
        {
            get { return zoomFactor; }
            set { ZoomImageToZoomFactor(value); }
        }

        public PointF Origin
        {
            get { return origin; }
            set
            {
                origin = value;
                ClampOrigin();
                OnViewChanged();
            }
        }

        /// <summary>
        /// True while the board keeps the image fitted to its size.
        /// </summary>
        public bool StretchImageToFit
        {
            get { return autoZoom == AutoZoom.Fit; }
            set
            {
                if (value) fittoscreen();
                else if (autoZoom == AutoZoom.Fit) autoZoom = AutoZoom.None;
            }
        }

        public Rectangle SrcRect
        {
            get
            {
                RectangleF src, dest;
                GetRectangles(out src, out dest);
                return Rectangle.Round(src);
            }
        }

        public Rectangle DestRect
        {
            get
            {
                RectangleF src, dest;
                GetRectangles(out src, out dest);
                return Rectangle.Round(dest);
            }
        }

        /// <summary>
        /// Shows img. A new image is centred; a fitted or filled board fits or fills it.
        /// It may be called from any thread; the board takes the image on its own thread.
        /// </summary>
        public void SetImage(Image img)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { SetImage(img); }));
                return;
            }
            m_OriginalImage = img;
            if (paintImage != null) paintImage.Dispose();
            paintImage = null;
            imageSize = Size.Empty;
            if (img != null)
            {
                // An image that its frame has already disposed is shown as none.
                try { imageSize = img.Size; paintImage = new Bitmap(img); }
                catch (ArgumentException) { }
            }
            origin = new PointF((float)(imageSize.Width - Width / zoomFactor) / 2, (float)(imageSize.Height - Height / zoomFactor) / 2);
            ApplyAutoZoom();
            ClampOrigin();
            OnViewChanged();
        }

        /// <summary>
        /// The whole image in the board, as large as the board allows.
        /// </summary>
        public void fittoscreen()
        {
            autoZoom = AutoZoom.Fit;
            if (imageSize.IsEmpty || Width <= 0 || Height <= 0)
            {
                OnViewChanged();
                return;
            }
            zoomFactor = Math.Min((double)Width / imageSize.Width, (double)Height / imageSize.Height);
            origin = PointF.Empty;
            OnViewChanged();
        }

        /// <summary>
        /// The board filled with the image, as small as that allows; the middle of the image is
        /// shown.
        /// </summary>
        public void filltoscreen()
        {
            autoZoom = AutoZoom.Fill;
            if (imageSize.IsEmpty || Width <= 0 || Height <= 0)
            {
                OnViewChanged();
                return;
            }
            zoomFactor = Math.Max((double)Width / imageSize.Width, (double)Height / imageSize.Height);
            origin = new PointF((float)(imageSize.Width - Width / zoomFactor) / 2, (float)(imageSize.Height - Height / zoomFactor) / 2);
            ClampOrigin();
            OnViewChanged();
        }

        /// <summary>
        /// Zooms to zf, keeping the image point in the middle of the board where it is.
        /// </summary>
        public void ZoomImageToZoomFactor(double zf)
        {
            autoZoom = AutoZoom.None;

            RectangleF src, dest;
            GetRectangles(out src, out dest);
            float centerX = src.X + src.Width / 2;
            float centerY = src.Y + src.Height / 2;

            zoomFactor = zf;
            origin = new PointF((float)(centerX - Width / zoomFactor / 2), (float)(centerY - Height / zoomFactor / 2));
            ClampOrigin();
            OnViewChanged();
        }

        /// <summary>
        /// One step larger, up to MaxZoomFactor.
        /// </summary>
        public void ZoomIn()
        {
            ZoomImageToZoomFactor(Math.Min(zoomFactor * ZoomStep, Math.Max(zoomFactor, MaxZoomFactor)));
        }

        /// <summary>
        /// One step smaller, down to MinZoomFactor (a fitted image may already be smaller).
        /// </summary>
        public void ZoomOut()
        {
            ZoomImageToZoomFactor(Math.Max(zoomFactor / ZoomStep, Math.Min(zoomFactor, MinZoomFactor)));
        }

        /// <summary>
        /// Invalidates the board from any thread.
        /// </summary>
        public void InvalidateSafe()
        {
            if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate));
            else Invalidate();
        }

        private void GetRectangles(out RectangleF src, out RectangleF dest)
        {
            float scaledWidth = (float)(imageSize.Width * zoomFactor);
            float scaledHeight = (float)(imageSize.Height * zoomFactor);
            src = new RectangleF();
            dest = new RectangleF();

            if (scaledWidth <= Width)
            {
                dest.X = (Width - scaledWidth) / 2;
                dest.Width = scaledWidth;
                src.Width = imageSize.Width;
            }
            else
            {
                dest.Width = Width;
                src.X = origin.X;
                src.Width = (float)(Width / zoomFactor);
            }

            if (scaledHeight <= Height)
            {
                dest.Y = (Height - scaledHeight) / 2;
                dest.Height = scaledHeight;
                src.Height = imageSize.Height;
            }
            else
            {
                dest.Height = Height;
                src.Y = origin.Y;
                src.Height = (float)(Height / zoomFactor);
            }
        }

        private void ClampOrigin()
        {
            float maxX = (float)Math.Max(0, imageSize.Width - Width / zoomFactor);
            float maxY = (float)Math.Max(0, imageSize.Height - Height / zoomFactor);
            origin = new PointF(Math.Max(0, Math.Min(origin.X, maxX)), Math.Max(0, Math.Min(origin.Y, maxY)));
        }

        private void ApplyAutoZoom()
        {
            if (autoZoom == AutoZoom.Fit) fittoscreen();
            else if (autoZoom == AutoZoom.Fill) filltoscreen();
        }

        private void OnViewChanged()
        {
            InvalidateSafe();
            if (ViewChanged != null) ViewChanged(this, EventArgs.Empty);
            if (boolIsThisLinkedWithNavigatorTool && MainForm.Instance != null && MainForm.Instance.navigatortool_form != null)
            {
                MainForm.Instance.navigatortool_form.navigatorBoard1.Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyAutoZoom();
            ClampOrigin();
            OnViewChanged();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (paintImage != null && !imageSize.IsEmpty)
            {
                RectangleF src, dest;
                GetRectangles(out src, out dest);
                e.Graphics.InterpolationMode = zoomFactor < 2 ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                e.Graphics.DrawImage(paintImage, dest, src, GraphicsUnit.Pixel);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (PanMode && e.Button == PanButton)
            {
                isPanning = true;
                panStart = e.Location;
                panStartOrigin = origin;
                Cursor = Cursors.Hand;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isPanning)
            {
                origin = new PointF((float)(panStartOrigin.X - (e.X - panStart.X) / zoomFactor),
                                    (float)(panStartOrigin.Y - (e.Y - panStart.Y) / zoomFactor));
                ClampOrigin();
                OnViewChanged();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (isPanning && e.Button == PanButton)
            {
                isPanning = false;
                Cursor = Cursors.Default;
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (ZoomOnMouseWheel)
            {
                if (e.Delta > 0) ZoomIn();
                else if (e.Delta < 0) ZoomOut();
            }
            base.OnMouseWheel(e);
        }
    }
}
