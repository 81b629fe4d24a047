using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Sepia of EPSepia: every pixel becomes its grey level tinted brown, red + 2d, green + d,
    /// blue - d, with d = 0.3 * int_sepia_tone (tone 0..100; 0 gives plain grey).
    /// </summary>
    public class SepiaFactory
    {
        EPSepia ep;

        public SepiaFactory(EPSepia parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterSepiaFilter(Bitmap bmp)
        {
            double d = 0.3 * ep.int_sepia_tone;
            byte[] px = PixelTools.ReadPixels(bmp);
            for (int i = 0; i < px.Length; i += 4)
            {
                int grey = PixelTools.Luminance(px[i + 2], px[i + 1], px[i]);
                px[i + 2] = PixelTools.Clamp(grey + 2 * d);
                px[i + 1] = PixelTools.Clamp(grey + d);
                px[i] = PixelTools.Clamp(grey - d);
            }
            return PixelTools.WritePixels(px, bmp.Width, bmp.Height);
        }
    }
}
