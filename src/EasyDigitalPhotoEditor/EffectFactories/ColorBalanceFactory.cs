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
            if (gamma <= 0) return PixelTools.Lut(v => v);
            return PixelTools.Lut(v => 255 * Math.Pow(v / 255.0, 1 / gamma));
        }

        public Image CreateImageAfterColorBalanceFilter1(Bitmap bmp)
        {
            if (ep.Type == "IND")
                return PixelTools.ApplyLuts(bmp, GammaLut(ep.float_IND_Red), GammaLut(ep.float_IND_Green), GammaLut(ep.float_IND_Blue));
            byte[] lut = GammaLut(ep.float_Link_value);
            return PixelTools.ApplyLuts(bmp, lut, lut, lut);
        }
    }
}
