using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Reestr;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Resize of EPResample to intNewWidth x intNewHeight pixels. fitmode Width_only keeps the
    /// proportions from the new width, Height_only from the new height, Width_and_height takes
    /// both, fitted inside them with the proportions kept when intConstrainProportionFlag is not
    /// 0. resizemode Enlarge_only / Reduce_only leave the picture as it is when the new size would
    /// shrink / enlarge it. intTypeOfResampleAlgorithm: 1 nearest pixel, 2 bicubic, others
    /// bilinear.
    /// </summary>
    public class ResampleFactory
    {
        EPResample ep;

        public ResampleFactory(EPResample parameters)
        {
            ep = parameters;
        }

        public static InterpolationMode Interpolation(int type)
        {
            if (type == 1) return InterpolationMode.NearestNeighbor;
            if (type == 2) return InterpolationMode.HighQualityBicubic;
            return InterpolationMode.HighQualityBilinear;
        }

        public Image CreateImageAfterResampleFilter(Bitmap bmp)
        {
            int w0 = bmp.Width, h0 = bmp.Height;
            int w = ep.intNewWidth, h = ep.intNewHeight;
            if (ep.fitmode == ENUM_FitMode.Width_only) h = (int)Math.Round((double)h0 * w / w0);
            else if (ep.fitmode == ENUM_FitMode.Height_only) w = (int)Math.Round((double)w0 * h / h0);
            else if (ep.intConstrainProportionFlag != 0 && w > 0 && h > 0)
            {
                double k = Math.Min((double)w / w0, (double)h / h0);
                w = (int)Math.Round(w0 * k);
                h = (int)Math.Round(h0 * k);
            }
            bool grows = w > w0 || h > h0, shrinks = w < w0 || h < h0;
            if (w <= 0 || h <= 0 || (w == w0 && h == h0)
                || (ep.resizemode == ENUM_ResizeMode.Enlarge_only && !grows)
                || (ep.resizemode == ENUM_ResizeMode.Reduce_only && !shrinks))
                return PixelTools.Copy(bmp);
            Bitmap src = PixelTools.Copy(bmp);
            Bitmap result = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                // Mirrored tiling keeps the border pixels from fading into the empty outside.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.InterpolationMode = Interpolation(ep.intTypeOfResampleAlgorithm);
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(src, new Rectangle(0, 0, w, h), 0, 0, w0, h0, GraphicsUnit.Pixel, attributes);
            }
            src.Dispose();
            return result;
        }
    }
}
