using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// A label that paints a progress bar behind its text: Value of MaxValue of its width, in
    /// BarColor. No bar is drawn while MaxValue is 0.
    /// </summary>
    public class LabelWithBar : Label
    {
        private Color barColor = Color.LightSteelBlue;
        private int maxValue;
        private int value;

        public LabelWithBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; Invalidate(); }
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

        protected override void OnPaint(PaintEventArgs e)
        {
            int barWidth = ToolStripStatusLabelWithBar.GetBarWidth(ClientSize.Width, value, maxValue);
            if (barWidth > 0)
            {
                using (SolidBrush brush = new SolidBrush(barColor))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, barWidth, ClientSize.Height);
                }
            }
            base.OnPaint(e);
        }
    }
}
