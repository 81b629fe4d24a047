using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Colour stretch of EPColorStretch: a histogram stretch to 0..255. Type (the Method
    /// attribute) 1 stretches all channels by the range of their joint histogram, 2 each channel
    /// by its own range, any other (0, or -1 unset) all channels by the range of the grey level.
    /// double_Thresold_value (0..1; -1 unset counts as 0): end levels whose count is at most this
    /// fraction of the tallest level's count are left out of the range.
    /// </summary>
    public class ColorStretchFactory
    {
        EPColorStretch ep;

        public ColorStretchFactory(EPColorStretch parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterColorStretchFilter(Bitmap bmp)
        {
            long[][] hist = PixelTools.Histograms(PixelTools.ReadPixels(bmp));
            byte[][] luts = new byte[3][];
            int low, high;
            if (ep.Type == 2)
            {
                for (int c = 0; c < 3; c++)
                {
                    PixelTools.Limits(hist[c], ep.double_Thresold_value, out low, out high);
                    luts[c] = PixelTools.StretchLut(low, high, 1);
                }
                return PixelTools.ApplyLuts(bmp, luts[2], luts[1], luts[0]);
            }
            long[] joint = hist[3];
            if (ep.Type == 1)
            {
                joint = new long[256];
                for (int i = 0; i < 256; i++) joint[i] = hist[0][i] + hist[1][i] + hist[2][i];
            }
            PixelTools.Limits(joint, ep.double_Thresold_value, out low, out high);
            byte[] lut = PixelTools.StretchLut(low, high, 1);
            return PixelTools.ApplyLuts(bmp, lut, lut, lut);
        }
    }
}
