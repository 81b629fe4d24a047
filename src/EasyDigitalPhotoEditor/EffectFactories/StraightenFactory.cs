using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Straighten of EPStraighten: turns the picture by angle degrees (positive is clockwise)
    /// about its centre. Without auto crop the canvas grows to hold the whole turned picture and
    /// the uncovered corners are white; with auto crop (intautocrop 1) the result is the largest
    /// centred rectangle of the original proportions that lies wholly inside the turned picture.
    /// intTypeOfRotation picks the interpolation as ResampleFactory does.
    /// </summary>
    public class StraightenFactory
    {
        EPStraighten ep;

        public StraightenFactory(EPStraighten parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterStraightenFilter(Bitmap bmp)
        {
            Bitmap src = PixelTools.Copy(bmp);
            double a = ep.angle * Math.PI / 180;
            double c = Math.Abs(Math.Cos(a)), s = Math.Abs(Math.Sin(a));
            int w = src.Width, h = src.Height;
            int outW, outH;
            if (ep.intautocrop != 0)
            {
                double k = Math.Min(w / (w * c + h * s), h / (w * s + h * c));
                outW = Math.Max(1, (int)Math.Floor(w * k + 1e-6));
                outH = Math.Max(1, (int)Math.Floor(h * k + 1e-6));
            }
            else
            {
                outW = (int)Math.Ceiling(w * c + h * s - 1e-6);
                outH = (int)Math.Ceiling(w * s + h * c - 1e-6);
            }
            Bitmap result = new Bitmap(outW, outH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                g.InterpolationMode = ResampleFactory.Interpolation(ep.intTypeOfRotation);
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.TranslateTransform(outW / 2f, outH / 2f);
                g.RotateTransform(ep.angle);
                g.DrawImage(src, -w / 2f, -h / 2f, w, h);
            }
            src.Dispose();
            return result;
        }
    }
}
