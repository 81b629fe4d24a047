using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Colour balance (gamma) of EPColorBalance: out = 255 * (in / 255) ^ (1 / gamma), gamma 0.1..5
    /// (above 1 lightens). Type "IND" uses float_IND_Red/Green/Blue per channel, any other
    /// ("LINK") float_Link_value for all three.
    /// </summary>
    public class ColorBalanceFactory
    {
        EPColorBalance ep;

        public ColorBalanceFactory(EPColorBalance parameters)
        {
            ep = parameters;
        }

        static byte[] GammaLut(float gamma)
        {
            byte[] lut = new byte[256];
            for (int v = 0; v < 256; v++) lut[v] = PixelTools.Clamp(gamma <= 0 ? v : 255 * Math.Pow(v / 255.0, 1 / gamma));
            return lut;
        }

        public Image CreateImageAfterColorBalanceFilter(Bitmap bmp)
        {
            if (ep.Type == "IND")
                return PixelTools.ApplyLuts(bmp, GammaLut(ep.float_IND_Red), GammaLut(ep.float_IND_Green), GammaLut(ep.float_IND_Blue));
            byte[] lut = GammaLut(ep.float_Link_value);
            return PixelTools.ApplyLuts(bmp, lut, lut, lut);
        }
    }
}
