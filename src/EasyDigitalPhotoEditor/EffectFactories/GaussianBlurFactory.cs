using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Gaussian blur of EPGaussianBlur; radius in source pixels (see PixelTools.GaussianBlur).
    /// </summary>
    public class GaussianBlurFactory
    {
        EPGaussianBlur ep;

        public GaussianBlurFactory(EPGaussianBlur parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterGaussianBlurFilter(Bitmap bmp)
        {
            return PixelTools.WritePixels(PixelTools.GaussianBlur(PixelTools.ReadPixels(bmp), bmp.Width, bmp.Height, ep.radius), bmp.Width, bmp.Height);
        }
    }
}
