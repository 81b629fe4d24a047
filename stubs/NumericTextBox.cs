// Stand-in for the outside numeric text box controls NumericTextBox / IntegerTextBox, which no registry serves.
// Placed in MB.Controls, which both effect panels import. Only the members the program sets: typing is limited
// to a number (sign only when AllowNegative, at most MaxWholeDigits and MaxDecimalPlaces digits), and on leaving
// the box a value outside RangeMin..RangeMax is brought back into the range.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MB.Controls
{
    public class NumericTextBox : TextBox
    {
        public NumericTextBox()
        {
            MaxWholeDigits = 9;
            MaxDecimalPlaces = 4;
            RangeMin = double.MinValue;
            RangeMax = double.MaxValue;
            Prefix = "";
        }

        public bool AllowNegative { get; set; }
        public int DigitsInGroup { get; set; }
        public int Flags { get; set; }
        public int MaxDecimalPlaces { get; set; }
        public int MaxWholeDigits { get; set; }
        public string Prefix { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }

        private static string DecimalSeparator { get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; } }

        /// <summary>True when the text is a number this box may hold (an unfinished number such as "-" or "2." too).</summary>
        public bool IsValidText(string text)
        {
            if (text.StartsWith(Prefix)) text = text.Substring(Prefix.Length);
            if (text.StartsWith("-"))
            {
                if (!AllowNegative) return false;
                text = text.Substring(1);
            }
            string[] parts = text.Split(new[] { DecimalSeparator }, StringSplitOptions.None);
            if (parts.Length > 2 || (parts.Length == 2 && MaxDecimalPlaces <= 0)) return false;
            if (parts[0].Length > MaxWholeDigits || (parts.Length == 2 && parts[1].Length > MaxDecimalPlaces)) return false;
            foreach (string part in parts)
                foreach (char c in part)
                    if (!char.IsDigit(c)) return false;
            return true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (char.IsControl(e.KeyChar)) return;
            string next = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
            if (!IsValidText(next)) e.Handled = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            double v;
            string text = Text.StartsWith(Prefix) ? Text.Substring(Prefix.Length) : Text;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out v) && (v < RangeMin || v > RangeMax))
                Text = Prefix + Math.Max(RangeMin, Math.Min(RangeMax, v)).ToString(CultureInfo.CurrentCulture);
            base.OnLeave(e);
        }
    }

    /// <summary>A NumericTextBox without decimal places.</summary>
    public class IntegerTextBox : NumericTextBox
    {
        public IntegerTextBox() { MaxDecimalPlaces = 0; }
    }
}
