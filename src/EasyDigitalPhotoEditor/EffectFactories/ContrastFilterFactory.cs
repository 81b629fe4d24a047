/*
 * Builds a 256-entry contrast lookup table from a level and applies it to a copy of a bitmap. The
 * constructor fills the table once from m_nLevel through InitLUTtable.
 * CreateImageAfterContrastFilter converts the input to 32bpp ARGB and locks it together with a new
 * output bitmap. ProcessContrastsFilter then maps each colour byte through the table.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor.EffectFactories
{

    internal class FClamp
    {
        public int t;
        public int tLow;
        public int tHigh;

        public FClamp(int t_, int tLow_, int tHigh_)
        {
            t	  = t_;
            tLow  = tLow_;
            tHigh = tHigh_;
        }

        public FClamp()
        {
            t	  = 0;
            tLow  = 0;
            tHigh = 0;
        }


        public int init()
        {
            // Returns t limited to the range tLow..tHigh; for example, t=300 with a range of
            // 0..255 gives 255.
            return (Math.Max(tLow, Math.Min(tHigh, t)));
        }
        public int GetFClamp0255(int n)
        {
            t     = n;
            tLow  = 0;
            tHigh = 255;
            return (this.init());
        }
    }

    class ContrastFilterFactory
    {
        public int m_nLevel;
        int intMaxValue = 255;
        int[] m_LUT;

        public ContrastFilterFactory(int bright)
        {
            m_LUT = new int[256];
            this.m_nLevel = bright;
            for (int i = 0; i <= 255; i++)
            {
                this.m_LUT[i] = this.InitLUTtable(i);
            }
        }

        public int InitLUTtable(int nLUTIndex)
        {
            int n_ret = -1;
            double dGCValue = (double)this.m_nLevel / (double)255;
            double ymid = (double)nLUTIndex / (double)255;
            // Folds the value to its distance from the nearer end (0..0.5), so the curve acts
            // symmetrically about mid-grey.
            double yline = ymid > 0.5 ? 1 - ymid : ymid;
            if (yline < 0)
            {
                yline = 0.0;
            }
            double xtmid;
            // A negative level gives an exponent of 1+level/255, which is below 1 and pulls values
            // toward mid-grey; at -255 the exponent is 0 and every entry becomes 127.
            if (dGCValue < 0)
            {
                yline = 0.5 * Math.Pow((2 * yline), (1 + dGCValue));
            }
            else
            {
                // A positive level gives an exponent of 1/(1-level/255), which is above 1 and
                // pushes values away from mid-grey; level 255 would make that infinite, so 127 is
                // used instead.
                xtmid = this.m_nLevel == 255 ? 127 : 1 / (1 - dGCValue);
                yline = 0.5 * Math.Pow((2 * yline), xtmid);
            }
            // Unfolds the value back to its side. For example, level 128 gives an exponent of
            // about 2.008, so index 64 maps to 31 and index 192 maps to 224.
            ymid = ymid > 0.5 ? 1 - yline : yline;
            FClamp clamp = new FClamp();
            n_ret = clamp.GetFClamp0255((int)(ymid * 255));
            return n_ret;
        }
        protected unsafe void ProcessContrastsFilter(System.Drawing.Imaging.BitmapData imageData,
                                System.Drawing.Imaging.BitmapData outputdata)
        {
            int width = imageData.Width;
            int height = imageData.Height;
            // Row padding is the stride minus the pixel bytes; it is added after each row so the
            // pointers land on the next row's start.
            int imageOffset = imageData.Stride - (imageData.PixelFormat ==
                    PixelFormat.Format8bppIndexed ? width : width * 4);
            int outputOffset = outputdata.Stride - (outputdata.PixelFormat ==
                    PixelFormat.Format8bppIndexed ? width : width * 4);
            byte* src, dst;

            src = (byte*)imageData.Scan0.ToPointer();
            dst = (byte*)outputdata.Scan0.ToPointer();
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // In 32bpp ARGB memory the bytes are in B, G, R, A order; colours pass through
                    // the table and alpha becomes opaque.
                    dst[2] = (byte)this.m_LUT[src[2]];
                    dst[1] = (byte)this.m_LUT[src[1]];
                    dst[0] = (byte)this.m_LUT[src[0]];
                    dst[3] = 255;
                    src += 4;
                    dst += 4;
                }
                src += imageOffset;
                dst += outputOffset;
            }
        }

        public Image CreateImageAfterContrastFilter(Bitmap bmp)
        {
            // Redrawing into a new 32bpp ARGB bitmap converts any input format to the 4-byte
            // layout that the pixel loop expects.
            Bitmap softmask = new Bitmap(bmp.Width, bmp.Height,
                                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics gr = Graphics.FromImage(softmask);
            gr.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
            gr.Dispose();
            System.Drawing.Imaging.BitmapData bm_src = softmask.LockBits(new Rectangle(0, 0, softmask.Width, softmask.Height),
                                                    System.Drawing.Imaging.ImageLockMode.ReadWrite, softmask.PixelFormat);
            if (bm_src.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb)
            {
                throw new System.ArgumentException();
            }

            Bitmap bmOut = new Bitmap(softmask.Width, softmask.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.BitmapData bmOut_src = bmOut.LockBits(new Rectangle(0, 0, bmOut.Width, bmOut.Height),
                                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmOut.PixelFormat);
            ProcessContrastsFilter(bm_src, bmOut_src);

            softmask.UnlockBits(bm_src);
            softmask.Dispose();
            bmOut.UnlockBits(bmOut_src);
            return bmOut;
        }
        
	}

}
