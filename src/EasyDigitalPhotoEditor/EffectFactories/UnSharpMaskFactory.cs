using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Unsharp mask of EPUnSharpMask: out = in + float_amount * (in - blurred), blurred by the
    /// Gaussian of float_radius pixels; amount is a factor (0.5 adds half the difference). A
    /// channel whose difference is below int_Thresold_value (0..255) is left as it is.
    /// </summary>
    public class UnSharpMaskFactory
    {
        EPUnSharpMask ep;

        public UnSharpMaskFactory(EPUnSharpMask parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterUnSharpMaskFilter(Bitmap bmp)
        {
            byte[] px = PixelTools.ReadPixels(bmp);
            byte[] blurred = PixelTools.GaussianBlur(px, bmp.Width, bmp.Height, ep.float_radius);
            for (int i = 0; i < px.Length; i += 4)
                for (int c = 0; c < 3; c++)
                {
                    int diff = px[i + c] - blurred[i + c];
                    if (Math.Abs(diff) >= ep.int_Thresold_value)
                        px[i + c] = PixelTools.Clamp(px[i + c] + ep.float_amount * diff);
                }
            return PixelTools.WritePixels(px, bmp.Width, bmp.Height);
        }
    }
}
