using System;
using System.Drawing;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;

namespace Reestr.SubSystemForms
{
    /// <summary>
    /// The navigator: the thumbnail of the current photo with a rectangle around the part the main
    /// view shows. Dragging the rectangle (or clicking beside it) moves the main view to that part;
    /// the wheel zooms the main view while ZoomOnMouseWheel.
    /// MainForm.methodNavigatorImageRunning feeds it on a worker thread: CloneTheImageForNavigator
    /// with the stored thumbnail, then CreateEskiz.
    /// </summary>
    public class NavigatorBoard : UserControl
    {
        /// <summary>
        /// IdVirtualImages of the photo shown; the worker sets it.
        /// </summary>
        public int currentVioId;
        /// <summary>
        /// Set when the photo was edited, so the worker builds the sketch again.
        /// </summary>
        public bool bool_Mustredraw;

        public double ZoomFactor { get; set; }
        public bool ZoomOnMouseWheel { get; set; }

        private readonly object imageLocker = new object();
        // The thumbnail, and the sketch: the thumbnail resized to fit the board.
        private Image imageForNavigator;
        private Image eskiz;
        private bool isDragging;
        private SizeF dragOffset;

        public NavigatorBoard()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.DimGray;
            ZoomFactor = 1;
        }

        /// <summary>
        /// Keeps a copy of img, which the caller disposes.
        /// </summary>
        public void CloneTheImageForNavigator(Image img)
        {
            Bitmap copy = new Bitmap(img);
            lock (imageLocker)
            {
                if (imageForNavigator != null) imageForNavigator.Dispose();
                imageForNavigator = copy;
            }
        }

        /// <summary>
        /// Builds the sketch of vio from the image kept by CloneTheImageForNavigator and shows it.
        /// </summary>
        public void CreateEskiz(VirtualImagesObject vio)
        {
            BuildEskiz();
            bool_Mustredraw = false;
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(Invalidate));
        }

        private void BuildEskiz()
        {
            lock (imageLocker)
            {
                if (eskiz != null) eskiz.Dispose();
                eskiz = null;
                if (imageForNavigator == null || Width <= 0 || Height <= 0) return;
                Rectangle r = GetEskizRectangle(imageForNavigator.Size);
                eskiz = MainForm.Instance.GetResizedImage_EasyMethod(imageForNavigator, r.Width, r.Height, ENUM_SPEED_MODES.NORMAL);
            }
        }

        /// <summary>
        /// Where the sketch of an image of that size lies: fitted into the board and centred.
        /// </summary>
        private Rectangle GetEskizRectangle(Size size)
        {
            double scale = Math.Min((double)Width / size.Width, (double)Height / size.Height);
            int w = Math.Max(1, (int)(size.Width * scale));
            int h = Math.Max(1, (int)(size.Height * scale));
            return new Rectangle((Width - w) / 2, (Height - h) / 2, w, h);
        }

        private static DrawingBoard MainBoard
        {
            get
            {
                if (MainForm.Instance == null || MainForm.Instance.main_photo_privew == null) return null;
                return MainForm.Instance.main_photo_privew.myImageControl1.DrawingBoard1;
            }
        }

        /// <summary>
        /// The size of the image the main view shows, empty when it shows none.
        /// </summary>
        private static Size MainImageSize(DrawingBoard board)
        {
            if (board == null || board.m_OriginalImage == null) return Size.Empty;
            try { return board.m_OriginalImage.Size; }
            catch (ArgumentException) { return Size.Empty; }
        }

        /// <summary>
        /// The part the main view shows, in board pixels over the sketch at r.
        /// </summary>
        private static RectangleF GetViewRectangle(DrawingBoard board, Size imageSize, Rectangle r)
        {
            Rectangle src = board.SrcRect;
            float sx = (float)r.Width / imageSize.Width, sy = (float)r.Height / imageSize.Height;
            return new RectangleF(r.X + src.X * sx, r.Y + src.Y * sy, src.Width * sx, src.Height * sy);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            BuildEskiz();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (imageLocker)
            {
                if (eskiz == null) return;
                Rectangle r = GetEskizRectangle(imageForNavigator.Size);
                e.Graphics.DrawImage(eskiz, r);
                DrawingBoard board = MainBoard;
                Size imageSize = MainImageSize(board);
                if (imageSize.IsEmpty) return;
                RectangleF view = GetViewRectangle(board, imageSize, r);
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    e.Graphics.DrawRectangle(pen, view.X, view.Y, Math.Max(1, view.Width - 1), Math.Max(1, view.Height - 1));
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            DrawingBoard board = MainBoard;
            Size imageSize = MainImageSize(board);
            Rectangle r;
            lock (imageLocker)
            {
                if (imageForNavigator == null || imageSize.IsEmpty) return;
                r = GetEskizRectangle(imageForNavigator.Size);
            }
            RectangleF view = GetViewRectangle(board, imageSize, r);
            // A click beside the rectangle centres it there first.
            dragOffset = view.Contains(e.Location) ? new SizeF(e.X - view.X, e.Y - view.Y) : new SizeF(view.Width / 2, view.Height / 2);
            isDragging = true;
            MoveMainView(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (isDragging) MoveMainView(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            isDragging = false;
        }

        /// <summary>
        /// Moves the main view so that the top left of its part is under the mouse less the drag
        /// offset.
        /// </summary>
        private void MoveMainView(Point mouse)
        {
            DrawingBoard board = MainBoard;
            Size imageSize = MainImageSize(board);
            Rectangle r;
            lock (imageLocker)
            {
                if (imageForNavigator == null || imageSize.IsEmpty) return;
                r = GetEskizRectangle(imageForNavigator.Size);
            }
            float x = (mouse.X - dragOffset.Width - r.X) * imageSize.Width / (float)r.Width;
            float y = (mouse.Y - dragOffset.Height - r.Y) * imageSize.Height / (float)r.Height;
            board.Origin = new PointF(x, y);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (ZoomOnMouseWheel && MainForm.Instance != null && MainForm.Instance.main_photo_privew != null && e.Delta != 0)
            {
                MainForm.Instance.ZoomMainView(e.Delta > 0);
                Invalidate();
            }
        }
    }
}
