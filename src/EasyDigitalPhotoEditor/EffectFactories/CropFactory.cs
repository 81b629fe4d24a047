using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Crop of EPCrop. left, top, right and bottom are edge coordinates in source pixels, as the
    /// native crop took them (MainForm.Declarations.cs): the result is (right - left) x (bottom - top),
    /// right and bottom excluded. The rectangle is limited to the picture; an empty one leaves
    /// the picture whole.
    /// </summary>
    public class CropFactory
    {
        EPCrop ep;

        public CropFactory(EPCrop parameters)
        {
            ep = parameters;
        }

        public Image CreateImageAfterCropFilter(Bitmap bmp)
        {
            int left = Math.Max(0, ep.left), top = Math.Max(0, ep.top);
            int right = Math.Min(bmp.Width, ep.right), bottom = Math.Min(bmp.Height, ep.bottom);
            if (right <= left || bottom <= top) return PixelTools.Copy(bmp);
            byte[] px = PixelTools.ReadPixels(bmp);
            int w = right - left, h = bottom - top;
            byte[] outPx = new byte[w * h * 4];
            for (int y = 0; y < h; y++)
                Buffer.BlockCopy(px, ((top + y) * bmp.Width + left) * 4, outPx, y * w * 4, w * 4);
            return PixelTools.WritePixels(outPx, w, h);
        }
    }
}
