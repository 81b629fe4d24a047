using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EasyDigitalPhotoEditor;
using EasyDigitalPhotoEditor.EffectFactories;
using EasyDigitalPhotoEditor.Windows;

namespace Reestr
{
    /// <summary>
    /// MainForm: the slide show over the current list and the export of the selected photos.
    /// </summary>
    public partial class MainForm
    {
        #region Slide show

        /// <summary>
        /// The position in arrayCurrentListOfVirtualImages of the photo on the front slide.
        /// </summary>
        public int intSlideShowIndex;
        /// <summary>
        /// The slide after the front one, made ready by threadSlideLoader while the front one is
        /// shown.
        /// </summary>
        private Image slideNextImage;
        private Thread threadSlideLoader;
        /// <summary>
        /// The opacity the fading-in slide gains on each tick of timer_crossing.
        /// </summary>
        private double doubleCrossingStep;

        /// <summary>
        /// Shows the photos of the current list full screen, starting with the current photo and
        /// going round the list: each photo (with its edits) cross-fades in over the one before
        /// (slide2 over slide1) and, with boolIsSlaidshowWithPause, stays for the interval before
        /// the next. The workers rest while boolIsSlideShowMode is set. Space pauses and resumes,
        /// Escape stops.
        /// </summary>
        public void RunSlideShow()
        {
            if (boolIsSlideShowMode) return;
            if (GetSlideShowCount() == 0) return;

            int interval = 4000;
            if (form_slideshow != null && !form_slideshow.IsDisposed)
            {
                bool_ss_showFalename = form_slideshow.checkBox_showFileName.Checked;
                bool_ss_showCaptureTime = form_slideshow.checkBox_showCaptureTime.Checked;
                bool_ss_showRating = form_slideshow.checkBox_showRating.Checked;
                bool_ss_showExifDetail = form_slideshow.checkBox_showExifDetail.Checked;
                boolIsSlaidshowWithPause = form_slideshow.checkBox_withPause.Checked;
                interval = (int)form_slideshow.numericUpDown_interval.Value * 1000;
            }
            if (timer_slide == null)
            {
                timer_slide = new System.Windows.Forms.Timer();
                timer_slide.Tick += new EventHandler(timer_slide_Tick);
                timer_crossing = new System.Windows.Forms.Timer();
                timer_crossing.Tick += new EventHandler(timer_crossing_Tick);
            }
            // Without the pause the cross-fade itself lasts the interval and the next one follows
            // at once.
            timer_slide.Interval = boolIsSlaidshowWithPause ? interval : 10;
            timer_crossing.Interval = 40;
            doubleCrossingStep = (double)timer_crossing.Interval / (boolIsSlaidshowWithPause ? Math.Min(1000, interval) : interval);

            intSlideShowIndex = GetFirstSlideIndex();
            boolIsSlideShowMode = true;
            boolWaitingForGoodPicture = false;
            boolWaitingForCrossingFinish = false;

            Rectangle bounds = Screen.FromControl(this).Bounds;
            slide1 = NewSlide(bounds);
            slide2 = NewSlide(bounds);
            slide1.Image = PrepareSlideImage(GetSlide(intSlideShowIndex), bounds.Size);
            slide1.Show(this);
            slide1.Activate();
            StartLoadingSlide(GetNextSlideIndex(intSlideShowIndex), bounds.Size);
            timer_slide.Start();
        }

        private FullScreenForm NewSlide(Rectangle bounds)
        {
            FullScreenForm slide = new FullScreenForm();
            slide.Bounds = bounds;
            slide.KeyDown += new KeyEventHandler(Slide_KeyDown);
            slide.FormClosed += new FormClosedEventHandler(Slide_FormClosed);
            return slide;
        }

        /// <summary>
        /// Space pauses the show (boolWaitingForGoodPicture: the photo on the screen stays) and
        /// resumes it; Escape stops it.
        /// </summary>
        private void Slide_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                boolWaitingForGoodPicture = !boolWaitingForGoodPicture;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                StopSlideShow();
            }
        }

        private void Slide_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopSlideShow();
        }

        /// <summary>
        /// Closes both slides and lets the workers run again.
        /// </summary>
        public void StopSlideShow()
        {
            if (!boolIsSlideShowMode) return;
            boolIsSlideShowMode = false;
            timer_slide.Stop();
            timer_crossing.Stop();
            boolWaitingForGoodPicture = false;
            boolWaitingForCrossingFinish = false;
            if (threadSlideLoader != null)
            {
                threadSlideLoader.Join();
                threadSlideLoader = null;
            }
            foreach (FullScreenForm slide in new FullScreenForm[] { slide1, slide2 })
            {
                Image image = slide.Image;
                slide.Close();
                slide.Dispose();
                if (image != null) image.Dispose();
            }
            if (slideNextImage != null)
            {
                slideNextImage.Dispose();
                slideNextImage = null;
            }
            slide1 = null;
            slide2 = null;
            Activate();
        }

        /// <summary>
        /// After the interval, unless paused or still fading, the next photo starts to fade in.
        /// </summary>
        private void timer_slide_Tick(object sender, EventArgs e)
        {
            if (boolWaitingForGoodPicture || boolWaitingForCrossingFinish) return;
            timer_slide.Stop();

            if (threadSlideLoader != null)
            {
                threadSlideLoader.Join();
            }
            intSlideShowIndex = GetNextSlideIndex(intSlideShowIndex);
            Image old = slide2.Image;
            slide2.Opacity = 0;
            slide2.Image = slideNextImage;
            slideNextImage = null;
            if (old != null) old.Dispose();
            if (!slide2.Visible) slide2.Show(this);
            slide2.BringToFront();
            slide2.Activate();
            boolWaitingForCrossingFinish = true;
            timer_crossing.Start();
            StartLoadingSlide(GetNextSlideIndex(intSlideShowIndex), slide2.ClientSize);
        }

        /// <summary>
        /// Raises the opacity of slide2 step by step; when it covers slide1 the two swap, so slide1
        /// is again the one on the screen, and the interval starts.
        /// </summary>
        private void timer_crossing_Tick(object sender, EventArgs e)
        {
            double opacity = slide2.Opacity + doubleCrossingStep;
            if (opacity < 1)
            {
                slide2.Opacity = opacity;
                return;
            }
            slide2.Opacity = 1;
            timer_crossing.Stop();
            FullScreenForm front = slide2;
            slide2 = slide1;
            slide1 = front;
            boolWaitingForCrossingFinish = false;
            timer_slide.Start();
        }

        /// <summary>
        /// Prepares the slide of the photo at the position on a background thread.
        /// </summary>
        private void StartLoadingSlide(int index, Size size)
        {
            VirtualImagesObject vio = GetSlide(index);
            threadSlideLoader = new Thread(delegate() { slideNextImage = PrepareSlideImage(vio, size); });
            threadSlideLoader.IsBackground = true;
            threadSlideLoader.Priority = ThreadPriority.BelowNormal;
            threadSlideLoader.Start();
        }

        private int GetSlideShowCount()
        {
            lock (localLockerForArrayList)
            {
                return arrayCurrentListOfVirtualImages == null ? 0 : arrayCurrentListOfVirtualImages.Count;
            }
        }

        /// <summary>
        /// The position of the current photo in the current list, 0 when it is not in it.
        /// </summary>
        private int GetFirstSlideIndex()
        {
            lock (localLockerForArrayList)
            {
                if (currentImageObject != null)
                {
                    for (int i = 0; i < arrayCurrentListOfVirtualImages.Count; i++)
                    {
                        if (((VirtualImagesObject)arrayCurrentListOfVirtualImages[i]).FullName == currentImageObject.FullName)
                        {
                            return i;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The position after index, back to the first photo after the last.
        /// </summary>
        public int GetNextSlideIndex(int index)
        {
            int count = GetSlideShowCount();
            return count == 0 ? 0 : (index + 1) % count;
        }

        private VirtualImagesObject GetSlide(int index)
        {
            lock (localLockerForArrayList)
            {
                return (VirtualImagesObject)arrayCurrentListOfVirtualImages[index % arrayCurrentListOfVirtualImages.Count];
            }
        }

        /// <summary>
        /// A black picture of the size with the photo (edited, when it has editing history)
        /// fitted in its middle and the chosen captions at its bottom left: file name, capture
        /// time, EXIF details, rating.
        /// </summary>
        public Image PrepareSlideImage(VirtualImagesObject vio, Size size)
        {
            vio.GetCurrentArrayOfEditingHistory();
            Image photo = vio.arrayOfEditingHistory.Count == 0
                ? GetImageFromFileName(vio.FullName, Path.GetExtension(vio.FullName))
                : GetLastImageAfterAllEditingHistory(vio);

            // 32 bits a pixel: libgdiplus shows a 24-bit bitmap on a window as black.
            Bitmap slide = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
            Rectangle area = new Rectangle(0, 0, slide.Width, slide.Height);
            using (Graphics g = Graphics.FromImage(slide))
            {
                g.Clear(Color.Black);
                if (photo != null)
                {
                    double k = Math.Min((double)slide.Width / photo.Width, (double)slide.Height / photo.Height);
                    int w = Math.Max(1, (int)Math.Round(photo.Width * k));
                    int h = Math.Max(1, (int)Math.Round(photo.Height * k));
                    area = new Rectangle((slide.Width - w) / 2, (slide.Height - h) / 2, w, h);
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.DrawImage(photo, area);
                    photo.Dispose();
                }

                ArrayList lines = new ArrayList();
                if (bool_ss_showFalename) lines.Add(Path.GetFileName(vio.FullName));
                if (bool_ss_showCaptureTime) lines.Add(vio.CaptureTime.ToString());
                if (bool_ss_showExifDetail && !string.IsNullOrEmpty(vio.str_submetadataString)) lines.Add(vio.str_submetadataString);
                if (bool_ss_showRating)
                {
                    int rating = Math.Max(0, Math.Min(5, vio.Rating));
                    lines.Add(new string('\u2605', rating) + new string('\u2606', 5 - rating));
                }
                if (lines.Count > 0)
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(12, slide.Height / 32), GraphicsUnit.Pixel))
                    {
                        float lineHeight = font.GetHeight(g);
                        float width = 0;
                        foreach (string line in lines) width = Math.Max(width, g.MeasureString(line, font).Width);
                        // A dark band keeps the white text readable on light photos.
                        float y = area.Bottom - lines.Count * lineHeight - lineHeight / 2;
                        using (Brush band = new SolidBrush(Color.FromArgb(110, Color.Black)))
                        {
                            g.FillRectangle(band, area.Left, y - lineHeight / 4, width + lineHeight, lines.Count * lineHeight + lineHeight / 2);
                        }
                        foreach (string line in lines)
                        {
                            g.DrawString(line, font, Brushes.White, area.Left + lineHeight / 2, y);
                            y += lineHeight;
                        }
                    }
                }
            }
            return slide;
        }

        #endregion Slide show

        #region Export

        Thread threadExport;

        /// <summary>
        /// The label's text and its bar at value of maxValue. Callable from any thread.
        /// </summary>
        public void SetLabelWithBarText(LabelWithBar label, string text, int value, int maxValue)
        {
            MethodInvoker set = delegate
            {
                label.Text = text;
                label.MaxValue = maxValue;
                label.Value = value;
            };
            if (label.InvokeRequired) label.BeginInvoke(set);
            else set();
        }

        /// <summary>
        /// Writes one queued photo: rendered with its editing history, resized and sharpened as
        /// asked, in the chosen format and quality, under the mask's name in the chosen folder,
        /// with the original's EXIF data when asked. Then it shows the progress in the export
        /// window.
        /// </summary>
        public void methodVIOExportFactory(Object objectDataForExportImage)
        {
            ObjectDataForExportImage od = (ObjectDataForExportImage)objectDataForExportImage;
            string error = null;
            VirtualImagesObject vio = dm_local.GetVirtualImageById(od.intIdOfVIO);
            vio.GetCurrentArrayOfEditingHistory();
            Image img = vio.arrayOfEditingHistory.Count == 0
                ? GetImageFromFileName(vio.FullName, Path.GetExtension(vio.FullName))
                : GetLastImageAfterAllEditingHistory(vio);
            if (img != null)
            {
                Image exported = GetExportedImage(img, od);
                img.Dispose();
                od.str_fullPathToExport = Path.Combine(od.str_pathToExport, GetExportFileName(od));
                try
                {
                    Directory.CreateDirectory(od.str_pathToExport);
                    SaveExportedImage(exported, od);
                    if (od.isIncludeExifMetadata)
                    {
                        CopyExifPropertyItems(vio.FullName, od);
                    }
                }
                catch (Exception ex)
                {
                    error = od.str_fullPathToExport + ": " + ex.Message;
                }
                exported.Dispose();
            }
            else
            {
                error = vio.FullName + ": the photo cannot be read";
            }

            boolVIOExportFactoryRunning = false;
            int_forstatus_N_stackForVIOWichMustExport = stackForVIOWichMustExport.Count;
            if (form_export != null)
            {
                AdditionalFunction_ShowStatusOfExport();
                if (error != null)
                {
                    SetLabelWithBarText(form_export.labelWithBar1, error, 0, 0);
                }
            }
        }

        /// <summary>
        /// The file name of the exported photo: the mask ("{name}" when empty) with {name} the
        /// original's name, {counter} the photo's number in its export (three digits at least)
        /// and {date} its capture date, then the extension of the format.
        /// </summary>
        public string GetExportFileName(ObjectDataForExportImage od)
        {
            string mask = od.strFilenameMask.Length == 0 ? "{name}" : od.strFilenameMask;
            string name = mask.Replace("{name}", od.str_filenameToExport)
                              .Replace("{counter}", od.counter.ToString("D3"))
                              .Replace("{date}", od.capturedate.ToString("yyyy-MM-dd"));
            switch (od.typeofexportfiles)
            {
                case ENUM_TYPEOFEXPORTFILES.Bitmap: return name + ".bmp";
                case ENUM_TYPEOFEXPORTFILES.GIF: return name + ".gif";
                case ENUM_TYPEOFEXPORTFILES.PNG: return name + ".png";
                case ENUM_TYPEOFEXPORTFILES.TIFF: return name + ".tif";
                default: return name + ".jpg";
            }
        }

        /// <summary>
        /// A new picture of the photo at the size asked: the original size, or resized by
        /// ResampleFactory to the new width (fitmode Width) or height (Height), or into the box of
        /// both (WidthHeight) as exportmode says: Fit keeps the proportions inside the box,
        /// Stretch fills it, Center fits the photo into a box-sized picture of cropcolor, Crop
        /// covers the box and cuts what overflows. Do-not-enlarge leaves a photo that would grow
        /// at its size. Then sharpened by UnSharpMaskFactory when asked.
        /// </summary>
        public Image GetExportedImage(Image img, ObjectDataForExportImage od)
        {
            Bitmap bmp = new Bitmap(img);
            if (!od.isUseOriginalSize)
            {
                EPResample ep = new EPResample(strOfficialProgramVersion, "EPResample", "Basic", "1");
                ep.intNewWidth = od.new_width;
                ep.intNewHeight = od.new_height;
                ep.intTypeOfResampleAlgorithm = od.interpolationIndex;
                ep.resizemode = od.isDonotEnlaregeImage ? ENUM_ResizeMode.Reduce_only : ENUM_ResizeMode.Enlarge_or_reduce;
                bool box = od.fitmode == ENUM_FITMODES.WidthHeight && (od.exportmode == ENUM_EXPORTMODES.Center || od.exportmode == ENUM_EXPORTMODES.Crop);
                switch (od.fitmode)
                {
                    case ENUM_FITMODES.Width:
                        ep.fitmode = ENUM_FitMode.Width_only;
                        break;
                    case ENUM_FITMODES.Height:
                        ep.fitmode = ENUM_FitMode.Height_only;
                        break;
                    default:
                        ep.fitmode = ENUM_FitMode.Width_and_height;
                        ep.intConstrainProportionFlag = od.exportmode == ENUM_EXPORTMODES.Stretch ? 0 : 1;
                        if (od.exportmode == ENUM_EXPORTMODES.Crop)
                        {
                            double k = Math.Max((double)od.new_width / bmp.Width, (double)od.new_height / bmp.Height);
                            ep.intNewWidth = (int)Math.Round(bmp.Width * k);
                            ep.intNewHeight = (int)Math.Round(bmp.Height * k);
                            ep.intConstrainProportionFlag = 0;
                        }
                        break;
                }
                Bitmap resized = (Bitmap)new ResampleFactory(ep).CreateImageAfterResampleFilter(bmp);
                bmp.Dispose();
                bmp = resized;
                if (box)
                {
                    Bitmap boxed = new Bitmap(od.new_width, od.new_height, PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(boxed))
                    {
                        g.Clear(od.cropcolor);
                        g.DrawImage(bmp, (boxed.Width - bmp.Width) / 2, (boxed.Height - bmp.Height) / 2, bmp.Width, bmp.Height);
                    }
                    bmp.Dispose();
                    bmp = boxed;
                }
            }
            if (od.isMakeShurper)
            {
                EPUnSharpMask ep = new EPUnSharpMask(strOfficialProgramVersion, "EPUnSharpMask", "Effects", "1");
                ep.float_radius = od.float_Shurper_radius1;
                ep.float_amount = od.float_Shurper_amount1;
                ep.int_Thresold_value = od.int_Shurper_Thresold_value1;
                Bitmap sharpened = (Bitmap)new UnSharpMaskFactory(ep).CreateImageAfterUnSharpMaskFilter(bmp);
                bmp.Dispose();
                bmp = sharpened;
            }
            return bmp;
        }

        /// <summary>
        /// Writes the picture to str_fullPathToExport in the format; JPEG at int_quality (0-100)
        /// when it is set.
        /// </summary>
        private void SaveExportedImage(Image img, ObjectDataForExportImage od)
        {
            switch (od.typeofexportfiles)
            {
                case ENUM_TYPEOFEXPORTFILES.Bitmap:
                    img.Save(od.str_fullPathToExport, ImageFormat.Bmp);
                    break;
                case ENUM_TYPEOFEXPORTFILES.GIF:
                    img.Save(od.str_fullPathToExport, ImageFormat.Gif);
                    break;
                case ENUM_TYPEOFEXPORTFILES.PNG:
                    img.Save(od.str_fullPathToExport, ImageFormat.Png);
                    break;
                case ENUM_TYPEOFEXPORTFILES.TIFF:
                    img.Save(od.str_fullPathToExport, ImageFormat.Tiff);
                    break;
                default:
                    if (od.int_quality < 0)
                    {
                        img.Save(od.str_fullPathToExport, ImageFormat.Jpeg);
                        break;
                    }
                    ImageCodecInfo jpeg = null;
                    foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                    {
                        if (codec.FormatID == ImageFormat.Jpeg.Guid) jpeg = codec;
                    }
                    using (EncoderParameters parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)od.int_quality);
                        img.Save(od.str_fullPathToExport, jpeg, parameters);
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies the EXIF property items of the original into the exported JPEG: the original's
        /// EXIF segment (APP1 "Exif") goes in right after the start of the new file. libgdiplus
        /// reads property items but cannot set or write them, so the segment is copied whole.
        /// Other formats and originals without EXIF are left as written.
        /// </summary>
        private void CopyExifPropertyItems(string originalFile, ObjectDataForExportImage od)
        {
            if (od.typeofexportfiles != ENUM_TYPEOFEXPORTFILES.JPEG) return;
            byte[] original = File.ReadAllBytes(originalFile);
            if (original.Length < 4 || original[0] != 0xFF || original[1] != 0xD8) return;
            // Walks the segments before the image data (start of scan, FFDA) for APP1 "Exif\0\0".
            int i = 2;
            while (i + 4 <= original.Length && original[i] == 0xFF && original[i + 1] != 0xDA)
            {
                int length = (original[i + 2] << 8) | original[i + 3];
                if (original[i + 1] == 0xE1 && i + 10 <= original.Length && System.Text.Encoding.ASCII.GetString(original, i + 4, 6) == "Exif\0\0")
                {
                    byte[] exported = File.ReadAllBytes(od.str_fullPathToExport);
                    using (FileStream file = new FileStream(od.str_fullPathToExport, FileMode.Create))
                    {
                        file.Write(exported, 0, 2);
                        file.Write(original, i, Math.Min(length + 2, original.Length - i));
                        file.Write(exported, 2, exported.Length - 2);
                    }
                    return;
                }
                i += length + 2;
            }
        }

        #endregion Export
    }
}
