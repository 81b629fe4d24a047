using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Pixel access and routines shared by the effect factories. Pixels are handled as 32bppArgb
    /// bytes, four per pixel in the order blue, green, red, alpha, rows packed without padding.
    /// Every routine returns new data and leaves its input as it was.
    /// </summary>
    static class PixelTools
    {
        /// <summary>
        /// Reads the picture's pixels. The bits are locked as 32bppArgb whatever the picture's own
        /// format, so GDI+ converts them, and only for reading.
        /// </summary>
        public static unsafe byte[] ReadPixels(Bitmap src)
        {
            int width = src.Width;
            int height = src.Height;
            byte[] px = new byte[width * height * 4];
            BitmapData data = src.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                fixed (byte* dst0 = px)
                {
                    for (int y = 0; y < height; y++)
                    {
                        // Rows are addressed through the stride, which skips the row padding.
                        byte* s = (byte*)data.Scan0.ToPointer() + y * data.Stride;
                        byte* d = dst0 + y * width * 4;
                        for (int i = 0; i < width * 4; i++) d[i] = s[i];
                    }
                }
            }
            finally
            {
                src.UnlockBits(data);
            }
            return px;
        }

        /// <summary>
        /// Makes a new 32bppArgb bitmap (default resolution) from packed pixels.
        /// </summary>
        public static unsafe Bitmap WritePixels(byte[] px, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            fixed (byte* src0 = px)
            {
                for (int y = 0; y < height; y++)
                {
                    byte* s = src0 + y * width * 4;
                    byte* d = (byte*)data.Scan0.ToPointer() + y * data.Stride;
                    for (int i = 0; i < width * 4; i++) d[i] = s[i];
                }
            }
            bmp.UnlockBits(data);
            return bmp;
        }

        /// <summary>
        /// A pixel-exact 32bppArgb copy at the default resolution, for the steps that draw with
        /// Graphics (whose DrawImage would scale a picture of another resolution).
        /// </summary>
        public static Bitmap Copy(Bitmap src)
        {
            return WritePixels(ReadPixels(src), src.Width, src.Height);
        }

        public static byte Clamp(double v)
        {
            return v <= 0 ? (byte)0 : v >= 255 ? (byte)255 : (byte)(v + 0.5);
        }

        /// <summary>
        /// Maps blue, green and red through their tables; alpha is kept.
        /// </summary>
        public static Image ApplyLuts(Bitmap src, byte[] lutRed, byte[] lutGreen, byte[] lutBlue)
        {
            byte[] px = ReadPixels(src);
            for (int i = 0; i < px.Length; i += 4)
            {
                px[i] = lutBlue[px[i]];
                px[i + 1] = lutGreen[px[i + 1]];
                px[i + 2] = lutRed[px[i + 2]];
            }
            return WritePixels(px, src.Width, src.Height);
        }

        /// <summary>
        /// Grey level with the weights of HistogrammFactory (they sum to 1024).
        /// </summary>
        public static int Luminance(int r, int g, int b)
        {
            return (b * 117 + g * 601 + r * 306) >> 10;
        }

        /// <summary>
        /// Counts per level: [0] blue, [1] green, [2] red, [3] grey.
        /// </summary>
        public static long[][] Histograms(byte[] px)
        {
            long[][] h = { new long[256], new long[256], new long[256], new long[256] };
            for (int i = 0; i < px.Length; i += 4)
            {
                h[0][px[i]]++;
                h[1][px[i + 1]]++;
                h[2][px[i + 2]]++;
                h[3][Luminance(px[i + 2], px[i + 1], px[i])]++;
            }
            return h;
        }

        /// <summary>
        /// The lowest and highest level whose count is above threshold (0..1) times the tallest
        /// level's count; threshold 0 gives the darkest and lightest level present.
        /// </summary>
        public static void Limits(long[] hist, double threshold, out int low, out int high)
        {
            long max = 0;
            for (int i = 0; i < 256; i++) if (hist[i] > max) max = hist[i];
            double cut = Math.Max(0, threshold) * max;
            low = 0;
            while (low < 255 && hist[low] <= cut) low++;
            high = 255;
            while (high > 0 && hist[high] <= cut) high--;
        }

        /// <summary>
        /// Table that stretches low..high to 0..255, mixed with the identity by strength (0..1);
        /// an empty range gives the identity.
        /// </summary>
        public static byte[] StretchLut(int low, int high, double strength)
        {
            byte[] lut = new byte[256];
            for (int v = 0; v < 256; v++) lut[v] = Clamp(high <= low ? v : v + ((v - low) * 255.0 / (high - low) - v) * strength);
            return lut;
        }

        #region Gaussian blur

        /// <summary>
        /// Gaussian blur of all four channels, shared by blur, unsharp mask, soft light and soft
        /// focus. The radius is where a neighbour's weight has fallen to 1/255 of the centre's
        /// (sigma = radius / sqrt(2 ln 255)); borders repeat the edge pixels. Up to 8 pixels the
        /// exact kernel is used, beyond that three box blurs of the same sigma. Alpha is only
        /// blurred when some pixel is not opaque.
        /// </summary>
        public static byte[] GaussianBlur(byte[] px, int width, int height, double radius)
        {
            byte[] result = (byte[])px.Clone();
            if (radius <= 0 || width == 0 || height == 0) return result;
            double sigma = radius / Math.Sqrt(2 * Math.Log(255));
            int half = (int)Math.Ceiling(radius);
            float[] kernel = null;
            int[] boxes = null;
            if (half <= 8)
            {
                kernel = new float[2 * half + 1];
                double sum = 0;
                for (int k = -half; k <= half; k++) sum += kernel[k + half] = (float)Math.Exp(-k * k / (2 * sigma * sigma));
                for (int k = 0; k < kernel.Length; k++) kernel[k] = (float)(kernel[k] / sum);
            }
            else
            {
                // Box radii for three passes of the given sigma (odd widths, the smaller first),
                // as in the usual box approximation of a Gaussian.
                double ideal = Math.Sqrt(12 * sigma * sigma / 3 + 1);
                int wl = (int)Math.Floor(ideal);
                if (wl % 2 == 0) wl--;
                int m = (int)Math.Round((12 * sigma * sigma - 3 * wl * wl - 12 * wl - 9) / (-4.0 * wl - 4));
                boxes = new int[3];
                for (int pass = 0; pass < 3; pass++) boxes[pass] = ((pass < m ? wl : wl + 2) - 1) / 2;
                half = boxes[2];
            }
            float[] plane = new float[width * height];
            float[] temp = new float[width * height];
            int longest = Math.Max(width, height) + 2 * half;
            float[] line = new float[longest], line2 = new float[longest];
            bool opaque = true;
            for (int i = 3; i < px.Length && opaque; i += 4) opaque = px[i] == 255;
            for (int c = 0; c < (opaque ? 3 : 4); c++)
            {
                for (int i = 0; i < plane.Length; i++) plane[i] = px[i * 4 + c];
                // Rows first, written transposed, so that the columns are rows of the second call.
                BlurLines(plane, temp, width, height, kernel, boxes, line, line2);
                BlurLines(temp, plane, height, width, kernel, boxes, line, line2);
                for (int i = 0; i < plane.Length; i++) result[i * 4 + c] = Clamp(plane[i]);
            }
            return result;
        }

        /// <summary>
        /// Blurs each of count lines of length n stored one after another in src, and writes the
        /// result transposed (element i of line l to dst[i * count + l]).
        /// </summary>
        static void BlurLines(float[] src, float[] dst, int n, int count, float[] kernel, int[] boxes, float[] line, float[] line2)
        {
            for (int l = 0; l < count; l++)
            {
                Array.Copy(src, l * n, line, 0, n);
                if (kernel != null)
                {
                    // The line is copied again with half a kernel of repeated edge values on each
                    // side, so the inner loop needs no bounds.
                    int size = kernel.Length, half = size / 2;
                    for (int i = -half; i < n + half; i++) line2[i + half] = line[i < 0 ? 0 : i >= n ? n - 1 : i];
                    for (int i = 0; i < n; i++)
                    {
                        float s = 0;
                        for (int k = 0; k < size; k++) s += kernel[k] * line2[i + k];
                        line[i] = s;
                    }
                }
                else
                {
                    foreach (int r in boxes)
                    {
                        // Box average of width 2r+1 with a running sum.
                        double s = 0;
                        for (int k = -r; k <= r; k++) s += line[k < 0 ? 0 : k >= n ? n - 1 : k];
                        for (int i = 0; i < n; i++)
                        {
                            line2[i] = (float)(s / (2 * r + 1));
                            int add = i + r + 1, sub = i - r;
                            s += line[add >= n ? n - 1 : add] - line[sub < 0 ? 0 : sub];
                        }
                        Array.Copy(line2, line, n);
                    }
                }
                for (int i = 0; i < n; i++) dst[i * count + l] = line[i];
            }
        }

        #endregion

        #region HSL

        /// <summary>
        /// Hue, saturation and lightness, each 0..1, from 0..255 channels.
        /// </summary>
        public static void RgbToHsl(int r, int g, int b, out double h, out double s, out double l)
        {
            double rf = r / 255.0, gf = g / 255.0, bf = b / 255.0;
            double max = Math.Max(rf, Math.Max(gf, bf)), min = Math.Min(rf, Math.Min(gf, bf));
            l = (max + min) / 2;
            h = 0;
            s = 0;
            double d = max - min;
            if (d <= 0) return;
            s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
            if (max == rf) h = (gf - bf) / d + (gf < bf ? 6 : 0);
            else if (max == gf) h = (bf - rf) / d + 2;
            else h = (rf - gf) / d + 4;
            h /= 6;
        }

        public static void HslToRgb(double h, double s, double l, out byte r, out byte g, out byte b)
        {
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            double p = 2 * l - q;
            r = Clamp(255 * HueToChannel(p, q, h + 1.0 / 3));
            g = Clamp(255 * HueToChannel(p, q, h));
            b = Clamp(255 * HueToChannel(p, q, h - 1.0 / 3));
        }

        static double HueToChannel(double p, double q, double t)
        {
            t -= Math.Floor(t);
            if (t < 1.0 / 6) return p + (q - p) * 6 * t;
            if (t < 0.5) return q;
            if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
            return p;
        }

        #endregion
    }
}
