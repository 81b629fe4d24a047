using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Colorize of EPColorize, chosen by Type:
    /// "RGB" adds int_RGB_Red/Green/Blue (-255..255) to the channels;
    /// "SOL" solarizes: levels above int_Sol_value (0..255) are inverted, per channel, or, with
    /// bool_Linkedcolors, all three where the pixel's grey level is above it;
    /// any other ("HSL") gives every pixel the hue int_HSL_hue and saturation int_HSL_Saturation
    /// (both 0..255 for a full turn / full saturation) at its own lightness, mixed with the
    /// original by float_HSL_Blend (0..1, 0 keeps the picture, 1 is the full colour).
    /// </summary>
    public class ColorizeFactory
    {
        EPColorize ep;

        public ColorizeFactory(EPColorize parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterColorizeFilter(Bitmap bmp)
        {
            byte[] px = PixelTools.ReadPixels(bmp);
            double hue = ep.int_HSL_hue / 255.0, sat = Math.Max(0, Math.Min(1, ep.int_HSL_Saturation / 255.0));
            double blend = Math.Max(0, Math.Min(1, ep.float_HSL_Blend));
            int level = ep.int_Sol_value;
            for (int i = 0; i < px.Length; i += 4)
            {
                int b = px[i], g = px[i + 1], r = px[i + 2];
                if (ep.Type == "RGB")
                {
                    px[i + 2] = PixelTools.Clamp(r + ep.int_RGB_Red);
                    px[i + 1] = PixelTools.Clamp(g + ep.int_RGB_Green);
                    px[i] = PixelTools.Clamp(b + ep.int_RGB_Blue);
                    continue;
                }
                if (ep.Type == "SOL")
                {
                    bool linked = ep.bool_Linkedcolors && PixelTools.Luminance(r, g, b) > level;
                    for (int c = 0; c < 3; c++)
                        if (ep.bool_Linkedcolors ? linked : px[i + c] > level) px[i + c] = (byte)(255 - px[i + c]);
                    continue;
                }
                double h, s, l;
                PixelTools.RgbToHsl(r, g, b, out h, out s, out l);
                byte r1, g1, b1;
                PixelTools.HslToRgb(hue, sat, l, out r1, out g1, out b1);
                px[i + 2] = PixelTools.Clamp(r + (r1 - r) * blend);
                px[i + 1] = PixelTools.Clamp(g + (g1 - g) * blend);
                px[i] = PixelTools.Clamp(b + (b1 - b) * blend);
            }
            return PixelTools.WritePixels(px, bmp.Width, bmp.Height);
        }
    }
}
