using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Soft light: a copy blurred by int_radius pixels and brightened to int_brightness percent
    /// (100 keeps it) lies under the original, which is laid over it with the constant alpha
    /// int_intensyty (0..255) through TransparentFilterFactory; so 255 shows the original
    /// and 0 only the glow. The panel sets the fields itself (radius scaled to its preview,
    /// int_intensyty = 255 - 2.55 * intensity %); the EPSoftLight constructor does the same from
    /// the stored values.
    /// </summary>
    public class SoftLightFactory
    {
        public float int_radius;
        public int int_brightness = 100;
        public int int_intensyty;

        public SoftLightFactory()
        {
        }

        public SoftLightFactory(EPSoftLight parameters)
        {
            int_radius = parameters.float_radius;
            int_brightness = parameters.int_brightness;
            int_intensyty = Math.Max(0, Math.Min(255, 255 - (int)(2.55f * parameters.int_intensity)));
        }

        public Bitmap CreateImageAfterSoftLightFilter(Bitmap bmp)
        {
            int width = bmp.Width, height = bmp.Height;
            byte[] px = PixelTools.ReadPixels(bmp);
            byte[] glow = PixelTools.GaussianBlur(px, width, height, int_radius);
            for (int i = 0; i < glow.Length; i += 4)
                for (int c = 0; c < 3; c++) glow[i + c] = PixelTools.Clamp(glow[i + c] * int_brightness / 100.0);
            Bitmap result = PixelTools.WritePixels(glow, width, height);
            TransparentFilterFactory transparent = new TransparentFilterFactory();
            transparent.int_TransparentLevel = int_intensyty;
            using (Bitmap sharp = PixelTools.WritePixels(px, width, height))
            using (Image over = transparent.CreateImageAfterTransparentFilter(sharp))
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(over, 0, 0, width, height);
            }
            return result;
        }
    }
}
