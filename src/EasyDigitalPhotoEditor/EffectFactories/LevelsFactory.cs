using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Levels of EPLevels: input levels in_left (black point) .. in_right (white point) are
    /// stretched to 0..255. typeOfChannels "RED"/"R", "GREEN"/"G" or "BLUE"/"B" changes that
    /// channel only; any other value ("ALL") changes all three.
    /// </summary>
    public class LevelsFactory
    {
        EPLevels ep;

        public LevelsFactory(EPLevels parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterLevelsFilter(Bitmap bmp)
        {
            byte[] lut = PixelTools.StretchLut(ep.in_left, ep.in_right, 1);
            byte[] same = PixelTools.StretchLut(0, 255, 1);
            string type = (ep.typeOfChannels ?? "").ToUpperInvariant();
            bool r = type == "RED" || type == "R", g = type == "GREEN" || type == "G", b = type == "BLUE" || type == "B";
            bool all = !r && !g && !b;
            return PixelTools.ApplyLuts(bmp, all || r ? lut : same, all || g ? lut : same, all || b ? lut : same);
        }
    }
}
