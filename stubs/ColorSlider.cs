// Stand-in for the outside WinForms control MB.Controls.ColorSlider (ColorSlider.dll), which no registry serves.
// Only the members the program sets and reads: a horizontal slider that paints a bar, the elapsed part and a thumb;
// the mouse (click, drag, wheel) and the arrow/page keys move Value.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MB.Controls
{
    public class ColorSlider : Control
    {
        private int value = 30, minimum, maximum = 100;
        private bool dragging;

        public event EventHandler ValueChanged;
        public event ScrollEventHandler Scroll;

        public ColorSlider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                     ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(200, 30);
            SmallChange = 1;
            LargeChange = 5;
            ThumbSize = 15;
            ThumbRoundRectSize = new Size(8, 8);
            BorderRoundRectSize = new Size(8, 8);
            BarInnerColor = Color.DarkSlateBlue;
            BarOuterColor = Color.SkyBlue;
            BarPenColor = Color.Gainsboro;
            ElapsedInnerColor = Color.Chartreuse;
            ElapsedOuterColor = Color.DarkGreen;
        }

        public int Value
        {
            get { return value; }
            set
            {
                if (value < minimum || value > maximum)
                    throw new ArgumentOutOfRangeException("Value", "Value is outside Minimum..Maximum");
                if (this.value == value) return;
                this.value = value;
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; if (maximum < value) maximum = value; if (this.value < value) Value = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; if (minimum > value) minimum = value; if (this.value > value) Value = value; Invalidate(); }
        }

        public uint SmallChange { get; set; }
        public uint LargeChange { get; set; }
        public int ThumbSize { get; set; }
        public GraphicsPath ThumbCustomShape { get; set; }
        /// <summary>
        /// These two sizes are only stored. This stub paints a round thumb and a square-cornered
        /// bar, unlike the public control, which rounds their corners by these sizes.
        /// </summary>
        public Size ThumbRoundRectSize { get; set; }
        public Size BorderRoundRectSize { get; set; }
        public Color BarInnerColor { get; set; }
        public Color BarOuterColor { get; set; }
        public Color BarPenColor { get; set; }
        public Color ElapsedInnerColor { get; set; }
        public Color ElapsedOuterColor { get; set; }

        private int ThumbLeft
        {
            get
            {
                int track = Math.Max(1, Width - ThumbSize);
                return maximum == minimum ? 0 : (int)((long)(value - minimum) * track / (maximum - minimum));
            }
        }

        private void SetFromUser(int newValue, ScrollEventType type)
        {
            newValue = Math.Max(minimum, Math.Min(maximum, newValue));
            Value = newValue;
            if (Scroll != null) Scroll(this, new ScrollEventArgs(type, newValue));
        }

        private int ValueAt(int x)
        {
            int track = Math.Max(1, Width - ThumbSize);
            return minimum + (int)Math.Round((double)(x - ThumbSize / 2) * (maximum - minimum) / track);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int barTop = Height / 2 - 2, thumb = ThumbLeft;
            Rectangle bar = new Rectangle(ThumbSize / 2, barTop, Math.Max(1, Width - ThumbSize), 4);
            Rectangle elapsed = new Rectangle(bar.X, barTop, Math.Max(1, thumb), 4);
            using (Brush b = new LinearGradientBrush(bar, BarOuterColor, BarInnerColor, LinearGradientMode.Vertical)) g.FillRectangle(b, bar);
            using (Brush b = new LinearGradientBrush(bar, ElapsedOuterColor, ElapsedInnerColor, LinearGradientMode.Vertical)) g.FillRectangle(b, elapsed);
            using (Pen p = new Pen(BarPenColor)) g.DrawRectangle(p, bar);
            Rectangle thumbRect = new Rectangle(thumb, Height / 2 - ThumbSize / 2, ThumbSize - 1, ThumbSize - 1);
            Color fill = Enabled ? (Focused ? ElapsedInnerColor : BarOuterColor) : SystemColors.ControlDark;
            using (Brush b = new SolidBrush(fill))
            using (Pen p = new Pen(BarPenColor))
            {
                if (ThumbCustomShape != null)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(thumbRect.X, thumbRect.Y);
                    g.FillPath(b, ThumbCustomShape);
                    g.DrawPath(p, ThumbCustomShape);
                    g.Restore(state);
                }
                else
                {
                    g.FillEllipse(b, thumbRect);
                    g.DrawEllipse(p, thumbRect);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left) return;
            Focus();
            dragging = true;
            SetFromUser(ValueAt(e.X), ScrollEventType.ThumbTrack);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging) SetFromUser(ValueAt(e.X), ScrollEventType.ThumbTrack);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging) SetFromUser(value, ScrollEventType.EndScroll);
            dragging = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Enabled) SetFromUser(value + Math.Sign(e.Delta) * (int)SmallChange, ScrollEventType.SmallIncrement);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!Enabled) return;
            switch (e.KeyCode)
            {
                case Keys.Left: case Keys.Down: SetFromUser(value - (int)SmallChange, ScrollEventType.SmallDecrement); break;
                case Keys.Right: case Keys.Up: SetFromUser(value + (int)SmallChange, ScrollEventType.SmallIncrement); break;
                case Keys.PageDown: SetFromUser(value - (int)LargeChange, ScrollEventType.LargeDecrement); break;
                case Keys.PageUp: SetFromUser(value + (int)LargeChange, ScrollEventType.LargeIncrement); break;
                case Keys.Home: SetFromUser(minimum, ScrollEventType.First); break;
                case Keys.End: SetFromUser(maximum, ScrollEventType.Last); break;
            }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }
}
