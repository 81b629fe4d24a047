/*
 * Makes a copy of a bitmap whose red, green and blue bytes match the input and whose every alpha
 * byte equals int_TransparentLevel. CreateImageAfterTransparentFilter first redraws the input into
 * a 32bpp ARGB bitmap. It then locks that bitmap and a blank result of the same size and passes
 * both BitmapData objects to ProcessTransparentFilter, which walks the locked memory with raw
 * pointers. Set the level before calling.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace EasyDigitalPhotoEditor
{
    class TransparentFilterFactory
    {
        public int int_TransparentLevel;
  
        // Constructor
        public TransparentFilterFactory()
        {
            this.int_TransparentLevel = 0;
            
        }

        protected unsafe void ProcessTransparentFilter(BitmapData imageData, BitmapData outputdata)
        {
            int width = imageData.Width;
            int height = imageData.Height;
            // Padding bytes at the end of each row: Stride minus the pixel bytes. For example,
            // width 10 at 4 bytes per pixel with Stride 40 gives 0.
            int offsetsource = imageData.Stride - ((imageData.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);
            int offsetoutput = outputdata.Stride - ((outputdata.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);

            // do the job
            byte* src = (byte*)imageData.Scan0.ToPointer();
            byte* dst = (byte*)outputdata.Scan0.ToPointer();
            for (int y = 0; y < height; y++)
            {
                int x;
                for (x = 0; x < width; x++)
                {
                    dst[2] = src[2];
                    dst[1] = src[1];
                    dst[0] = src[0];
                    // The level is cast to byte, so 300 wraps to 44. The constructor's default of
                    // 0 yields a fully transparent image.
                    dst[3] = (byte)this.int_TransparentLevel;
                    
                    src += 4; dst += 4;
                }
                // Skips the row padding so each row starts exactly at its Stride boundary.
                src += offsetsource; dst += offsetoutput;
            }
        }

        public Image CreateImageAfterTransparentFilter(Bitmap bmp)
        {
            // Redrawing into 32bpp ARGB lets the pointer loop assume four bytes per pixel,
            // whatever the input format.
            Bitmap bitmap = new Bitmap(bmp.Width , bmp.Height, PixelFormat.Format32bppArgb);

            Graphics g = Graphics.FromImage(bitmap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            g.Dispose();

            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            // check pixel format
            if (bitmapData.PixelFormat != PixelFormat.Format32bppArgb)
                throw new System.ArgumentException();

            // create new image of the required size
            Bitmap resultBitmap = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
            BitmapData resultData = resultBitmap.LockBits(new Rectangle(0, 0, resultBitmap.Width, resultBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            // do the job
            ProcessTransparentFilter(bitmapData, resultData);

            bitmap.UnlockBits(bitmapData);
            bitmap.Dispose();
            // The result is unlocked before it is returned, and the caller owns it.
            resultBitmap.UnlockBits(resultData);
            return resultBitmap;
        }
    }
}
