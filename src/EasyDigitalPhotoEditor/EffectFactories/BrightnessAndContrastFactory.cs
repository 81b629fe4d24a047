using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Brightness and contrast of EPBrightnessAndContrast: intb (-255..255) is added to every
    /// channel and intc (-100..100) scales the distance from mid-grey 128 by (100 + intc) / 100.
    /// </summary>
    public class BrightnessAndContrastFactory
    {
        EPBrightnessAndContrast ep;

        public BrightnessAndContrastFactory(EPBrightnessAndContrast parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterBrightnessAndContrastFilter(Bitmap bmp)
        {
            double k = (100 + ep.intc) / 100.0;
            byte[] lut = new byte[256];
            for (int v = 0; v < 256; v++) lut[v] = PixelTools.Clamp((v - 128) * k + 128 + ep.intb);
            return PixelTools.ApplyLuts(bmp, lut, lut, lut);
        }
    }
}
