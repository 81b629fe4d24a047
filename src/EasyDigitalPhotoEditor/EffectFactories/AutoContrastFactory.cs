using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Auto contrast of EPAutoContrast through ContrastFilterFactory. intLevel is a percent and
    /// the factory takes a level on a +-255 scale, where 255 is a hard threshold (every channel
    /// to 0 or 255); 100 % is therefore mapped to 128, the curve with exponent 2, and -100 % to
    /// -128.
    /// </summary>
    public class AutoContrastFactory
    {
        EPAutoContrast ep;

        public AutoContrastFactory(EPAutoContrast parameters)
        {
            ep = parameters;
        }

        public int ContrastLevel
        {
            get { return ep.intLevel * 128 / 100; }
        }

        public Image CreateImageAfterAutoContrastFilter(Bitmap bmp)
        {
            return new ContrastFilterFactory(ContrastLevel).CreateImageAfterContrastFilter(bmp);
        }
    }
}
