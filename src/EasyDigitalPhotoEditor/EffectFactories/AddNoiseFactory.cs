using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Add noise of EPAddNoise: its "radius" holds the noise level (0..255). Every pixel gets one
    /// random amount between -level/2 and +level/2 added to red, green and blue alike. The random
    /// sequence has a fixed seed, so a replay gives the same picture.
    /// </summary>
    public class AddNoiseFactory
    {
        EPAddNoise ep;

        public AddNoiseFactory(EPAddNoise parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterAddNoiseFilter(Bitmap bmp)
        {
            byte[] px = PixelTools.ReadPixels(bmp);
            Random random = new Random(1);
            for (int i = 0; i < px.Length; i += 4)
            {
                int n = (int)((random.NextDouble() - 0.5) * ep.radius);
                for (int c = 0; c < 3; c++) px[i + c] = PixelTools.Clamp(px[i + c] + n);
            }
            return PixelTools.WritePixels(px, bmp.Width, bmp.Height);
        }
    }
}
