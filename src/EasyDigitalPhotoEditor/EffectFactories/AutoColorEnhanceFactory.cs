using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Auto colour enhance of EPAutoColorEnhance: makes dull colours more vivid by raising the
    /// HSL saturation (through SaturationFactory) so that the mean saturation approaches 0.5;
    /// the gain is kept within 1..1.5, so vivid pictures stay as they are and grey stays grey.
    /// intLevel is the strength in percent.
    /// </summary>
    public class AutoColorEnhanceFactory
    {
        public const double TargetSaturation = 0.5, MaxGain = 1.5;
        EPAutoColorEnhance ep;

        public AutoColorEnhanceFactory(EPAutoColorEnhance parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterAutoColorEnhanceFilter(Bitmap bmp)
        {
            byte[] px = PixelTools.ReadPixels(bmp);
            double sum = 0, h, s, l;
            for (int i = 0; i < px.Length; i += 4)
            {
                PixelTools.RgbToHsl(px[i + 2], px[i + 1], px[i], out h, out s, out l);
                sum += s;
            }
            double mean = px.Length > 0 ? sum * 4 / px.Length : 0;
            double gain = mean > 0 ? Math.Max(1, Math.Min(MaxGain, TargetSaturation / mean)) : 1;
            EPSaturation saturation = new EPSaturation(ep.ProgVer, "EPSaturation", "Base Params", "1.0");
            saturation.type = 1;
            saturation.Saturate = (int)Math.Round((gain - 1) * ep.intLevel);
            return new SaturationFactory(saturation).CreateImageAfterSaturationFilter(bmp);
        }
    }
}
