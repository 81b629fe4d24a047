/*
 * A user control whose picture box fills it, shows each image centred, and switches among images
 * the owner supplies in response to mouse events. The owner fills the image fields, then calls
 * initi to show the first image. After that, the four mouse handlers wired in InitializeComponent
 * make every image change. active and srcInactive are not read here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// A picture button: pictureBox1 shows srcWithoutShadow at rest, srcWithShadow under the mouse
    /// and srcWithShadowBW while pressed. Owners that keep a state of their own (active) set
    /// pictureBox1.Image themselves, e.g. to srcWithShadowBW or srcInactive.
    /// </summary>
    public class ButtonPicture : UserControl
    {
        public PictureBox pictureBox1;
        public Image srcWithoutShadow;
        public Image srcWithShadowBW;
        public Image srcWithShadow;
        public Image srcInactive;
        public bool active;

        public ButtonPicture()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Margin = new Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(13, 15);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseEnter += new EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // ButtonPicture
            // 
            this.Controls.Add(this.pictureBox1);
            this.Margin = new Padding(0);
            this.Name = "ButtonPicture";
            this.Size = new Size(13, 15);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the resting image once the images are given.
        /// </summary>
        public void initi()
        {
            // Until this runs the box shows nothing, since InitializeComponent assigns no image.
            pictureBox1.Image = srcWithoutShadow;
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.Image = srcWithShadow;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // Each handler replaces whatever image is shown, including one an owner set for its
            // own state.
            pictureBox1.Image = srcWithoutShadow;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox1.Image = srcWithShadowBW;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Release shows the hover image, not the resting one; MouseLeave later restores the
            // resting image.
            pictureBox1.Image = srcWithShadow;
        }
    }
}
