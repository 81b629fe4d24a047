using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Jitter of EPJitter: every pixel takes the colour of a random pixel at most radius pixels
    /// away across and down (kept inside the picture). The random sequence has a fixed seed, so a
    /// replay gives the same picture.
    /// </summary>
    public class JitterFactory
    {
        EPJitter ep;

        public JitterFactory(EPJitter parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterJitterFilter(Bitmap bmp)
        {
            int width = bmp.Width, height = bmp.Height, r = Math.Max(0, ep.radius);
            byte[] px = PixelTools.ReadPixels(bmp);
            byte[] outPx = new byte[px.Length];
            Random random = new Random(1);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int sx = Math.Max(0, Math.Min(width - 1, x + random.Next(-r, r + 1)));
                    int sy = Math.Max(0, Math.Min(height - 1, y + random.Next(-r, r + 1)));
                    Buffer.BlockCopy(px, (sy * width + sx) * 4, outPx, (y * width + x) * 4, 4);
                }
            return PixelTools.WritePixels(outPx, width, height);
        }
    }
}
