using System.Drawing;
using System.Windows.Forms;
using Reestr;

namespace EasyDigitalPhotoEditor.Windows
{
    /// <summary>
    /// A borderless black window showing one photo fitted to it; whoever opens it sets its Bounds
    /// (the screen) and handles its keys.
    /// </summary>
    public class FullScreenForm : Form
    {
        public DrawingBoard drawingBoard1;

        public FullScreenForm()
        {
            InitializeComponent();
            drawingBoard1.fittoscreen();
        }

        private void InitializeComponent()
        {
            this.drawingBoard1 = new DrawingBoard();
            this.SuspendLayout();
            // 
            // drawingBoard1
            // 
            this.drawingBoard1.BackColor = Color.Black;
            this.drawingBoard1.Dock = DockStyle.Fill;
            this.drawingBoard1.Name = "drawingBoard1";
            this.drawingBoard1.PanMode = false;
            this.drawingBoard1.ZoomOnMouseWheel = false;
            // 
            // FullScreenForm
            // 
            this.BackColor = Color.Black;
            this.Controls.Add(this.drawingBoard1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FullScreenForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Full screen";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The photo shown, fitted to the window.
        /// </summary>
        public Image Image
        {
            get { return drawingBoard1.m_OriginalImage; }
            set { drawingBoard1.SetImage(value); }
        }
    }
}
