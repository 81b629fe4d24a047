using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Auto levels of EPAutoLevels: each of red, green and blue is stretched on its own so that
    /// its darkest and lightest levels (ignoring end levels with under 1% of the tallest level's
    /// count) become 0 and 255; intLevel is the strength in percent (0 keeps the picture).
    /// </summary>
    public class AutoLevelsFactory
    {
        public const double Threshold = 0.01;
        EPAutoLevels ep;

        public AutoLevelsFactory(EPAutoLevels parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterAutoLevelsFilter(Bitmap bmp)
        {
            long[][] hist = PixelTools.Histograms(PixelTools.ReadPixels(bmp));
            byte[][] luts = new byte[3][];
            for (int c = 0; c < 3; c++)
            {
                int low, high;
                PixelTools.Limits(hist[c], Threshold, out low, out high);
                luts[c] = PixelTools.StretchLut(low, high, ep.intLevel / 100.0);
            }
            return PixelTools.ApplyLuts(bmp, luts[2], luts[1], luts[0]);
        }
    }
}
