using System.Drawing;
using System.Drawing.Drawing2D;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Soft focus of EPSoftFocuse: a disc of radius int_focusRadius ("Size") around x, y (source
    /// pixels) stays sharp, the rest is blurred by float_blurRadiusAmount ("BlurRadius") pixels.
    /// The blurred copy is cut by a mask with a white disc through MaskedImage and laid over the
    /// original.
    /// </summary>
    public class SoftFocusFactory
    {
        EPSoftFocuse ep;

        public SoftFocusFactory(EPSoftFocuse parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterSoftFocusFilter(Bitmap bmp)
        {
            int width = bmp.Width, height = bmp.Height;
            byte[] px = PixelTools.ReadPixels(bmp);
            Bitmap result = PixelTools.WritePixels(px, width, height);
            using (Bitmap blurred = PixelTools.WritePixels(PixelTools.GaussianBlur(px, width, height, ep.float_blurRadiusAmount), width, height))
            using (Bitmap mask = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(mask))
                {
                    g.Clear(Color.Black);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    int r = ep.int_focusRadius;
                    g.FillEllipse(Brushes.White, ep.x - r, ep.y - r, 2 * r, 2 * r);
                }
                using (Image masked = new MaskedImage().CreateImageAfterProcessMaskedImage(blurred, mask))
                using (Graphics g = Graphics.FromImage(result))
                {
                    g.DrawImage(masked, 0, 0, width, height);
                }
            }
            return result;
        }
    }
}
