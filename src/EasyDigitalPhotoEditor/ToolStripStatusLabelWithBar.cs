using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// A status-bar label that paints a progress bar under its text: Value of MaxValue, BarHeight
    /// pixels high (the label's height when 0), in BarColor. No bar is drawn while MaxValue is 0.
    /// </summary>
    public class ToolStripStatusLabelWithBar : ToolStripStatusLabel
    {
        private Color barColor = Color.DarkGray;
        private int barHeight;
        private int maxValue;
        private int value;

        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; Invalidate(); }
        }

        public int BarHeight
        {
            get { return barHeight; }
            set { barHeight = value; Invalidate(); }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        /// <summary>
        /// The width of a progress bar in pixels for the given width: value/maxValue of it, held
        /// between 0 and the whole width.
        /// </summary>
        public static int GetBarWidth(int width, int value, int maxValue)
        {
            if (maxValue <= 0 || value <= 0) return 0;
            if (value >= maxValue) return width;
            return (int)((long)width * value / maxValue);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int barWidth = GetBarWidth(Width - 2, value, maxValue);
            if (barWidth > 0)
            {
                int height = (barHeight > 0 && barHeight < Height - 2) ? barHeight : Height - 2;
                using (SolidBrush brush = new SolidBrush(barColor))
                {
                    e.Graphics.FillRectangle(brush, 1, (Height - height) / 2, barWidth, height);
                }
            }
            base.OnPaint(e);
        }
    }
}
