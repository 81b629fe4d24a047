/*
 * Produces a 32bpp ARGB copy of a source image whose alpha is lowered by a mask image.
 * CreateImageAfterProcessMaskedImage redraws both inputs into 32bpp ARGB bitmaps, locks them along
 * with a new output bitmap, and has ProcessMaskedImage copy each pixel's colour while subtracting
 * the mask pixel's green byte from the source alpha. The temporary copies are released, and the
 * returned bitmap belongs to the caller.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor
{
    class MaskedImage
    {

        public MaskedImage() 
        {
        }

        protected unsafe void ProcessMaskedImage(BitmapData inimage, BitmapData transparentMask, BitmapData data_outbmp)
        {
             // get image dimension
            int width = inimage.Width;
            int height = inimage.Height;

            // Row padding per image, counting one byte per pixel for 8bpp indexed data and four
            // otherwise.
            int outOffset = data_outbmp.Stride - ((data_outbmp.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);
            int inOffset = inimage.Stride - ((inimage.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);
            int maskOffset = transparentMask.Stride - ((transparentMask.PixelFormat == PixelFormat.Format8bppIndexed) ? width : width * 4);
           
            byte* dst;
            byte* src;
            byte* srcMask;
            int x;
            int y;
            int Mask;


            dst = (byte*)data_outbmp.Scan0.ToPointer();
            src = (byte*)inimage.Scan0.ToPointer();
            srcMask = (byte*)transparentMask.Scan0.ToPointer();

            
                // Rows and columns come from the source only, so the mask is read over the
                // source's width and height.
                for (y = 0; y < height; y++)
                {
                    for (x = 0; x < width; x++)
                    {
                        dst[2] = src[2];
                        dst[1] = src[1];
                        dst[0] = src[0];
                      

                        // Alpha is the source alpha minus the mask's green byte, e.g. 255 - 200 =
                        // 55, while a mask green of 255 makes the pixel fully transparent.
                        Mask = src[3] - srcMask[1];
                        // Clamps to zero, e.g. alpha 100 minus green 180 would be -80 and becomes
                        // 0 rather than wrapping round in the byte cast.
                        if (Mask < 0) Mask = 0;
                        dst[3] = (byte)Mask;

                        dst += 4;
                        src += 4;
                        srcMask += 4;
                    }
                    dst += outOffset;
                    src += inOffset;
                    srcMask += maskOffset;
                }



        }

        public Image CreateImageAfterProcessMaskedImage(Bitmap sourceImage, Bitmap MaskImage)
        {

                // Redrawing into a new 32bpp ARGB bitmap gives ProcessMaskedImage the four-byte
                // blue, green, red, alpha layout it expects, whatever the input's format.
                Bitmap bmpin = new Bitmap(sourceImage.Width, sourceImage.Height, PixelFormat.Format32bppArgb);
                        Graphics g = Graphics.FromImage(bmpin);
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                        // Drawn at the source's own pixel size, whatever its resolution, so
                        // pixels map one to one.
                        g.DrawImage(sourceImage, 0, 0, sourceImage.Width, sourceImage.Height);
                        g.Dispose();

                Bitmap bmpinmask = new Bitmap(MaskImage.Width, MaskImage.Height, PixelFormat.Format32bppArgb);
                        Graphics g1 = Graphics.FromImage(bmpinmask);
                        g1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                        g1.DrawImage(MaskImage, 0, 0, MaskImage.Width, MaskImage.Height);
                        g1.Dispose();

                // The output takes the source's size, so it matches the colour data pixel for
                // pixel.
                Bitmap bmpout = new Bitmap(sourceImage.Width, sourceImage.Height, PixelFormat.Format32bppArgb);
            
                 BitmapData data_inbmp = bmpin.LockBits(new Rectangle(0, 0, bmpin.Width, bmpin.Height),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                 BitmapData data_inmask = bmpinmask.LockBits(new Rectangle(0, 0, bmpinmask.Width, bmpinmask.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                 BitmapData data_outmask = bmpout.LockBits(new Rectangle(0, 0, bmpout.Width, bmpout.Height),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                ProcessMaskedImage(data_inbmp, data_inmask, data_outmask);

                        // Unlocked before the temporaries are disposed; bmpout stays alive and the
                        // caller must dispose it.
                        bmpout.UnlockBits(data_outmask);
                        bmpinmask.UnlockBits(data_inmask);
                        bmpin.UnlockBits(data_inbmp);

                        bmpin.Dispose();
                        bmpinmask.Dispose();
                return bmpout;
        }



        
    }
}
