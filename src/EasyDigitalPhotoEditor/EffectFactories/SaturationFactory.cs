using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Saturation of EPSaturation: Saturate (-100..100) scales the colourfulness by
    /// (100 + Saturate) / 100, so -100 gives grey. type 2 scales the YUV colour difference (the
    /// luma stays), any other (1) the HSL saturation (the lightness stays).
    /// </summary>
    public class SaturationFactory
    {
        EPSaturation ep;

        public SaturationFactory(EPSaturation parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterSaturationFilter(Bitmap bmp)
        {
            double k = Math.Max(0, (100 + ep.Saturate) / 100.0);
            byte[] px = PixelTools.ReadPixels(bmp);
            for (int i = 0; i < px.Length; i += 4)
            {
                int b = px[i], g = px[i + 1], r = px[i + 2];
                if (ep.type == 2)
                {
                    double y = 0.299 * r + 0.587 * g + 0.114 * b;
                    double r1 = y + (r - y) * k, b1 = y + (b - y) * k;
                    px[i + 2] = PixelTools.Clamp(r1);
                    px[i] = PixelTools.Clamp(b1);
                    px[i + 1] = PixelTools.Clamp((y - 0.299 * r1 - 0.114 * b1) / 0.587);
                }
                else
                {
                    double h, s, l;
                    PixelTools.RgbToHsl(r, g, b, out h, out s, out l);
                    PixelTools.HslToRgb(h, Math.Min(1, s * k), l, out px[i + 2], out px[i + 1], out px[i]);
                }
            }
            return PixelTools.WritePixels(px, bmp.Width, bmp.Height);
        }
    }
}
