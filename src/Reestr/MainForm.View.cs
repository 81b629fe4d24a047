using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;

namespace Reestr
{
    /// <summary>
    /// MainForm: the main photo view, decoding and resizing photos, zoom, moving between photos.
    /// </summary>
    public partial class MainForm
    {
        #region Decoding and resizing

        /// <summary>
        /// The photo in the file, decoded with System.Drawing, or null when it cannot be read or
        /// decoded. The file is read into memory, so it stays free.
        /// </summary>
        public Image GetImageFromFileName(string fileName, string ext)
        {
            try
            {
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool IsFileDecodedGood(string fileName, string ext)
        {
            Image img = GetImageFromFileName(fileName, ext);
            if (img == null) return false;
            img.Dispose();
            return true;
        }

        /// <summary>
        /// A new bitmap of width × height holding the image stretched to it; FAST draws nearest
        /// neighbour, NORMAL bilinear, BESTQUALITYANDSLOW high-quality bicubic.
        /// </summary>
        public Image GetResizedImage_EasyMethod(Image img, int width, int height, ENUM_SPEED_MODES mode)
        {
            Bitmap resized = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(resized))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                switch (mode)
                {
                    case ENUM_SPEED_MODES.FAST:
                        g.InterpolationMode = InterpolationMode.NearestNeighbor;
                        break;
                    case ENUM_SPEED_MODES.NORMAL:
                        g.InterpolationMode = InterpolationMode.Bilinear;
                        break;
                    case ENUM_SPEED_MODES.BESTQUALITYANDSLOW:
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        break;
                }
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Tiling the edges keeps the border pixels from blending with transparency.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.DrawImage(img, new Rectangle(0, 0, resized.Width, resized.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
            }
            return resized;
        }

        #endregion Decoding and resizing

        #region Zoom

        public void SetCurrentZoomType(ENUM_ZOOM_MODES mode)
        {
            CurrentZoomType = mode;
        }

        /// <summary>
        /// Applies CurrentZoomType to the main view: fit, fill, actual size, or the zoom factor
        /// last chosen with zoom in/out.
        /// </summary>
        public void ApplyCurrentZoomType()
        {
            DrawingBoard board = main_photo_privew.myImageControl1.DrawingBoard1;
            switch (CurrentZoomType)
            {
                case ENUM_ZOOM_MODES.ZOOM_MODES_FIT:
                    board.fittoscreen();
                    break;
                case ENUM_ZOOM_MODES.ZOOM_MODES_FILL:
                    board.filltoscreen();
                    break;
                case ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS:
                    board.ZoomImageToZoomFactor(1);
                    break;
                case ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM:
                    board.ZoomImageToZoomFactor(temp_currentZoomFactor);
                    break;
            }
        }

        /// <summary>
        /// One zoom step in or out on the main view; the view then keeps that zoom (CUSTOM).
        /// </summary>
        public void ZoomMainView(bool zoomIn)
        {
            DrawingBoard board = main_photo_privew.myImageControl1.DrawingBoard1;
            if (zoomIn) board.ZoomIn();
            else board.ZoomOut();
            temp_currentZoomFactor = board.ZoomFactor;
            SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_CUSTOM);
        }

        /// <summary>
        /// The index of the value of ZoomValuesArray nearest to zf.
        /// </summary>
        public int GetIndexOfCurrentValueFROMZoomValuesArray(double zf)
        {
            double minDifference = double.MaxValue;
            int minIndex = 0;
            for (int i = 0; i < ZoomValuesArray.Count; i++)
            {
                double difference = Math.Abs((double)ZoomValuesArray[i] - zf);
                if (difference < minDifference)
                {
                    minDifference = difference;
                    minIndex = i;
                }
            }
            return minIndex;
        }

        /// <summary>
        /// The zoom factor as a whole percentage, e.g. "150%".
        /// </summary>
        public string GetStringOfZoom(double zf)
        {
            return Math.Round(zf * 100).ToString("0") + "%";
        }

        #endregion Zoom

        #region Showing the current photo

        /// <summary>
        /// Shows the best picture the current frame holds (original, cached preview or thumbnail)
        /// in the main view with the current zoom. Callable from any thread.
        /// </summary>
        public void SetImageToFormView()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(SetImageToFormView));
                return;
            }
            if (allFilesListFrame == null) return;
            Image img = allFilesListFrame.GetCurrentImage_new();
            if (img != null && img != main_photo_privew.myImageControl1.Image)
            {
                main_photo_privew.myImageControl1.Image = img;
                ApplyCurrentZoomType();
            }
            if (LastCurrentSatatus == ENUM_IMAGE_STATUS.ORIGINAL)
            {
                WaitingForRefresh = false;
            }
        }

        /// <summary>
        /// A frame finished a loading stage; when it is the current photo's frame the main view is
        /// refreshed on the next tick of timer_MainRefresher.
        /// </summary>
        public void RefreshCurrentImage_LoadingComplite2(int id)
        {
            if (allFilesListFrame != null && id == allFilesListFrame.intCurrentIndexOfFile)
            {
                boolIsNeedToRefresh = true;
            }
        }

        /// <summary>
        /// After the frames moved on, nothing counts as shown: the new current frame's pictures
        /// are shown as they arrive.
        /// </summary>
        public void ClearLastStatusOfShowedImages()
        {
            LastCurrentSatatus = ENUM_IMAGE_STATUS.UNKNOWN;
            if (allFilesListFrame != null)
            {
                foreach (FileImageFrame frame in new FileImageFrame[] { allFilesListFrame.imageFrameCurrent, allFilesListFrame.imageFrameNext, allFilesListFrame.imageFramePrev })
                {
                    if (frame != null) frame.thisStatusedImageIsShowed = ENUM_IMAGE_STATUS.UNKNOWN;
                }
            }
        }

        /// <summary>
        /// The rating and colour label of vio on the main view.
        /// </summary>
        public void CurrentRetingsAndOthersToCorrentView(VirtualImagesObject vio)
        {
            main_photo_privew.intStarRating = vio.Rating;
            main_photo_privew.UpdateCurrentRating();
            main_photo_privew.intColorLabel = vio.ColorMark;
            main_photo_privew.UpdateCurrentColorMark();
        }

        /// <summary>
        /// Makes vio, an element of the current list, the current photo and shows it.
        /// </summary>
        public void SetCurrentImageObjectAndRefreshMainView(VirtualImagesObject vio)
        {
            currentImageObject = vio;
            currentImageObject.GetCurrentArrayOfEditingHistory();
            CurrentRetingsAndOthersToCorrentView(currentImageObject);
            AllFilesListFrame tempAll = new AllFilesListFrame();
            tempAll.imageFrameCurrent.IsFileReady = false;
            tempAll.imageFrameCurrent.IsFileGood = false;
            tempAll.imageFrameCurrent.OriginalPassed = false;
            tempAll.imageFrameCurrent.CashPassed = false;
            tempAll.imageFrameCurrent.ThumbnailPassed = false;
            tempAll.InitCurrentPosition(currentImageObject);
            tempAll.localimageobject = currentImageObject;
            allFilesListFrame = tempAll;
            tempAll.RunPrepareCurrentImage_new();
            SetImageToFormView();
        }

        #endregion Showing the current photo

        #region Toolbar, keys, mouse wheel, options

        /// <summary>
        /// The toolbar buttons of the photo in view, dispatched on their Tags.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            switch (((ToolStripItem)sender).Tag.ToString())
            {
                case "DELETE":
                    RemoveSelectedImages(false);
                    break;
                case "RUNSLIDESHOW":
                    RunSlideShow();
                    break;
                case "PREV":
                    ListToToPrevImage();
                    break;
                case "NEXT":
                    ListToNextImage();
                    break;
                case "ZOOMIN":
                    ZoomMainView(true);
                    break;
                case "ZOOMOUT":
                    ZoomMainView(false);
                    break;
                case "FIT":
                    SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FIT);
                    ApplyCurrentZoomType();
                    break;
                case "FILL":
                    SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_FILL);
                    ApplyCurrentZoomType();
                    break;
                case "1TO1":
                    SetCurrentZoomType(ENUM_ZOOM_MODES.ZOOM_MODES_AS_IS);
                    ApplyCurrentZoomType();
                    break;
                case "NOTE":
                    RunNotesWritingShow();
                    break;
                case "FULLSCREEN":
                    RunFullScreen();
                    break;
                case "PROPERTIES":
                    ShowCurrentProperties();
                    break;
                case "ADDFOLDER":
                    Add_Folder_Main();
                    break;
            }
        }

        /// <summary>
        /// Left and Right move to the previous and next photo, unless a text box has the keys.
        /// </summary>
        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            Control focused = ActiveControl;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
            {
                focused = ((ContainerControl)focused).ActiveControl;
            }
            if (focused is TextBoxBase) return;

            if (e.KeyCode == Keys.Left)
            {
                ListToToPrevImage();
            }
            else if (e.KeyCode == Keys.Right)
            {
                ListToNextImage();
            }
        }

        /// <summary>
        /// The wheel over the main view zooms or moves to the next (down) or previous (up) photo;
        /// holding Ctrl does the one that Options › Mouse wheel names (boolIsCtrlToZoom).
        /// </summary>
        public void MainPhotoView_MouseWheel(MouseEventArgs e)
        {
            bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            if (ctrl == boolIsCtrlToZoom)
            {
                if (e.Delta > 0) ZoomMainView(true);
                else if (e.Delta < 0) ZoomMainView(false);
            }
            else
            {
                if (e.Delta > 0) ListToToPrevImage();
                else if (e.Delta < 0) ListToNextImage();
            }
        }

        private void toolStripMenuItem_holdCtrltoNavigate_Click(object sender, EventArgs e)
        {
            boolIsCtrlToZoom = false;
            toolStripMenuItem_holdCtrltoNavigate.Checked = true;
            toolStripMenuItem_holdCtrltozoom.Checked = false;
        }

        private void toolStripMenuItem_holdCtrltozoom_Click(object sender, EventArgs e)
        {
            boolIsCtrlToZoom = true;
            toolStripMenuItem_holdCtrltoNavigate.Checked = false;
            toolStripMenuItem_holdCtrltozoom.Checked = true;
        }

        /// <summary>
        /// Options › Main view window: shows or hides the overlay of the item clicked, the rating
        /// stars or the metadata.
        /// </summary>
        private void toolStripMenuItem_ShowRatingStars_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item == toolStripMenuItem_ShowRatingStars)
            {
                main_photo_privew.boolShowRatingStars = item.Checked;
            }
            else
            {
                main_photo_privew.boolShowMetadata = item.Checked;
            }
            main_photo_privew.myImageControl1.DrawingBoard1.Invalidate();
        }

        #endregion Toolbar, keys, mouse wheel, options
    }
}
