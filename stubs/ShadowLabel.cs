// Stand-in for the outside component MJW.Guardian.RuntimeComponents.ShadowLabel, which no registry serves.
// Only the members the program sets: a Label that paints its text, optionally with a drop shadow (ShadowColor
// at XOffset/YOffset) and with a gradient from StartColor to EndColor at Angle degrees.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MJW.Guardian.RuntimeComponents
{
    public class ShadowLabel : Label
    {
        public ShadowLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            ShadowColor = Color.Gray;
            StartColor = Color.White;
            EndColor = Color.LightGray;
            XOffset = 1;
            YOffset = 1;
        }

        public float Angle { get; set; }
        public bool DrawGradient { get; set; }
        public bool DrawShadow { get; set; }
        public Color EndColor { get; set; }
        public Color ShadowColor { get; set; }
        public Color StartColor { get; set; }
        public float XOffset { get; set; }
        public float YOffset { get; set; }
        /// <summary>Set while a mouse button is held on the label; pressed text is drawn one pixel lower.</summary>
        public bool MouseButtonPress { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (DrawGradient && Width > 0 && Height > 0)
                using (Brush back = new LinearGradientBrush(ClientRectangle, StartColor, EndColor, Angle))
                    g.FillRectangle(back, ClientRectangle);
            StringFormat format = new StringFormat();
            switch (TextAlign)
            {
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far; break;
            }
            switch (TextAlign)
            {
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far; break;
            }
            RectangleF area = ClientRectangle;
            if (MouseButtonPress) area.Offset(0, 1);
            if (DrawShadow)
            {
                RectangleF shadow = area;
                shadow.Offset(XOffset, YOffset);
                using (Brush b = new SolidBrush(ShadowColor)) g.DrawString(Text, Font, b, shadow, format);
            }
            using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText)) g.DrawString(Text, Font, b, area, format);
        }
    }
}
