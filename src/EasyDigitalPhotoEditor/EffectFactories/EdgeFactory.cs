using System;
using System.Drawing;

namespace EasyDigitalPhotoEditor.EffectFactories
{
    /// <summary>
    /// Edge effect of EPEdge ("enhance the variations between adjacent pixels"): each channel
    /// becomes 255 minus the spread (highest minus lowest level) within a kernel of kSize x kSize
    /// pixels around the pixel, so flat areas turn white and edges dark lines whose width grows
    /// with the kernel. kSize below 1 counts as 1 (all white). Alpha is kept.
    /// </summary>
    public class EdgeFactory
    {
        public long kSize;

        public EdgeFactory(long kSize)
        {
            this.kSize = kSize;
        }

        public Image CreateImageAfterEdgeFilter(Bitmap bmp)
        {
            int width = bmp.Width, height = bmp.Height;
            int k = (int)Math.Max(1, Math.Min(kSize, Math.Max(width, height)));
            // The kernel covers offsets -k/2 .. k - k/2 - 1.
            int before = k / 2, after = k - k / 2 - 1;
            byte[] px = PixelTools.ReadPixels(bmp);
            byte[] plane = new byte[width * height], max = new byte[plane.Length], min = new byte[plane.Length], temp = new byte[plane.Length];
            int[] queue = new int[Math.Max(width, height)];
            for (int c = 0; c < 3; c++)
            {
                for (int i = 0; i < plane.Length; i++) plane[i] = px[i * 4 + c];
                RunningMax(plane, temp, width, height, 1, width, before, after, queue);
                RunningMax(temp, max, height, width, width, 1, before, after, queue);
                // The minimum is the maximum of the inverted levels.
                for (int i = 0; i < plane.Length; i++) plane[i] = (byte)(255 - plane[i]);
                RunningMax(plane, temp, width, height, 1, width, before, after, queue);
                RunningMax(temp, min, height, width, width, 1, before, after, queue);
                for (int i = 0; i < plane.Length; i++) px[i * 4 + c] = (byte)(255 - (max[i] - (255 - min[i])));
            }
            return PixelTools.WritePixels(px, width, height);
        }

        /// <summary>
        /// Highest level within -before..+after along each of count lines of length n (elements
        /// step apart, lines lineStep apart), with a queue of candidate positions; the window is
        /// cut at the line's ends.
        /// </summary>
        static void RunningMax(byte[] src, byte[] dst, int n, int count, int step, int lineStep, int before, int after, int[] queue)
        {
            for (int l = 0; l < count; l++)
            {
                int start = l * lineStep, head = 0, tail = 0, next = 0;
                for (int i = 0; i < n; i++)
                {
                    for (; next <= Math.Min(n - 1, i + after); next++)
                    {
                        byte v = src[start + next * step];
                        while (tail > head && src[start + queue[tail - 1] * step] <= v) tail--;
                        queue[tail++] = next;
                    }
                    while (queue[head] < i - before) head++;
                    dst[start + i * step] = src[start + queue[head] * step];
                }
            }
        }
    }
}
