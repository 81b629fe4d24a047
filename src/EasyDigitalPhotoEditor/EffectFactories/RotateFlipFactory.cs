using System.Drawing;
using Reestr;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Rotate or mirror step of EPRotate: LEFT turns a quarter counter-clockwise, RIGHT a quarter
    /// clockwise, MIRROR_X swaps left and right, MIRROR_Y swaps top and bottom.
    /// </summary>
    public class RotateFlipFactory
    {
        public ENUM_ROTATE RotateType;

        public RotateFlipFactory(ENUM_ROTATE rotateType)
        {
            RotateType = rotateType;
        }

        public Image CreateImageAfterRotateFilter(Bitmap bmp)
        {
            // RotateFlip works in place, so it is done on a copy.
            Bitmap copy = PixelTools.Copy(bmp);
            switch (RotateType)
            {
                case ENUM_ROTATE.LEFT: copy.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                case ENUM_ROTATE.RIGHT: copy.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case ENUM_ROTATE.ROTATE180: copy.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case ENUM_ROTATE.MIRROR_X: copy.RotateFlip(RotateFlipType.RotateNoneFlipX); break;
                case ENUM_ROTATE.MIRROR_Y: copy.RotateFlip(RotateFlipType.RotateNoneFlipY); break;
            }
            return copy;
        }
    }
}
