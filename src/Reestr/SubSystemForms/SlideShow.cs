/*
 * Holds the slide-show options as public controls, so MainForm can read the captions, the hold
 * setting and the interval when the show starts. The start button only hands over to
 * MainForm.Instance.RunSlideShow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr.SubSystemForms
{
    /// <summary>
    /// The window of the SlideShow mode: the captions drawn on the slides (file name, capture
    /// time, rating, EXIF details), whether each photo is held for the interval between the
    /// cross-fades, the interval, and the button that starts the show over the current list.
    /// MainForm.RunSlideShow reads the options when the show starts.
    /// </summary>
    public class SlideShow : FormWindow
    {
        public CheckBox checkBox_showFileName;
        public CheckBox checkBox_showCaptureTime;
        public CheckBox checkBox_showRating;
        public CheckBox checkBox_showExifDetail;
        public CheckBox checkBox_withPause;
        /// <summary>
        /// Limited to 1 to 60, default 4; the label beside it gives the unit as seconds.
        /// </summary>
        public NumericUpDown numericUpDown_interval;
        private Label label_interval;
        private Label label_seconds;
        private Label label_keys;
        public Button button_start;
        private GroupBox groupBox_captions;

        public SlideShow()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupBox_captions = new GroupBox();
            this.checkBox_showFileName = new CheckBox();
            this.checkBox_showCaptureTime = new CheckBox();
            this.checkBox_showRating = new CheckBox();
            this.checkBox_showExifDetail = new CheckBox();
            this.checkBox_withPause = new CheckBox();
            this.label_interval = new Label();
            this.numericUpDown_interval = new NumericUpDown();
            this.label_seconds = new Label();
            this.button_start = new Button();
            this.label_keys = new Label();
            this.groupBox_captions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_interval)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_captions
            // 
            this.groupBox_captions.Controls.Add(this.checkBox_showFileName);
            this.groupBox_captions.Controls.Add(this.checkBox_showCaptureTime);
            this.groupBox_captions.Controls.Add(this.checkBox_showRating);
            this.groupBox_captions.Controls.Add(this.checkBox_showExifDetail);
            this.groupBox_captions.Location = new Point(16, 16);
            this.groupBox_captions.Name = "groupBox_captions";
            this.groupBox_captions.Size = new Size(300, 128);
            this.groupBox_captions.TabStop = false;
            this.groupBox_captions.Text = "Captions on the photo";
            // 
            // checkBox_showFileName
            // 
            this.checkBox_showFileName.Checked = true;
            this.checkBox_showFileName.Location = new Point(12, 22);
            this.checkBox_showFileName.Name = "checkBox_showFileName";
            this.checkBox_showFileName.Size = new Size(270, 22);
            this.checkBox_showFileName.Text = "File name";
            // 
            // checkBox_showCaptureTime
            // 
            this.checkBox_showCaptureTime.Checked = true;
            this.checkBox_showCaptureTime.Location = new Point(12, 46);
            this.checkBox_showCaptureTime.Name = "checkBox_showCaptureTime";
            this.checkBox_showCaptureTime.Size = new Size(270, 22);
            this.checkBox_showCaptureTime.Text = "Capture time";
            // 
            // checkBox_showRating
            // 
            this.checkBox_showRating.Location = new Point(12, 70);
            this.checkBox_showRating.Name = "checkBox_showRating";
            this.checkBox_showRating.Size = new Size(270, 22);
            this.checkBox_showRating.Text = "Rating";
            // 
            // checkBox_showExifDetail
            // 
            this.checkBox_showExifDetail.Location = new Point(12, 94);
            this.checkBox_showExifDetail.Name = "checkBox_showExifDetail";
            this.checkBox_showExifDetail.Size = new Size(270, 22);
            this.checkBox_showExifDetail.Text = "EXIF details";
            // 
            // checkBox_withPause
            // 
            this.checkBox_withPause.Checked = true;
            this.checkBox_withPause.Location = new Point(16, 156);
            this.checkBox_withPause.Name = "checkBox_withPause";
            this.checkBox_withPause.Size = new Size(300, 22);
            this.checkBox_withPause.Text = "Hold each photo between the cross-fades";
            // 
            // label_interval
            // 
            this.label_interval.Location = new Point(16, 188);
            this.label_interval.Name = "label_interval";
            this.label_interval.Size = new Size(60, 20);
            this.label_interval.Text = "Interval";
            this.label_interval.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_interval
            // 
            this.numericUpDown_interval.Location = new Point(80, 188);
            this.numericUpDown_interval.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericUpDown_interval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_interval.Name = "numericUpDown_interval";
            this.numericUpDown_interval.Size = new Size(60, 20);
            this.numericUpDown_interval.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // label_seconds
            // 
            this.label_seconds.Location = new Point(146, 188);
            this.label_seconds.Name = "label_seconds";
            this.label_seconds.Size = new Size(80, 20);
            this.label_seconds.Text = "seconds";
            this.label_seconds.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button_start
            // 
            this.button_start.Location = new Point(16, 224);
            this.button_start.Name = "button_start";
            this.button_start.Size = new Size(160, 28);
            this.button_start.Text = "Start slide show";
            this.button_start.Click += new EventHandler(this.button_start_Click);
            // 
            // label_keys
            // 
            this.label_keys.Location = new Point(16, 260);
            this.label_keys.Name = "label_keys";
            this.label_keys.Size = new Size(300, 20);
            this.label_keys.Text = "Space pauses and resumes, Escape stops.";
            // 
            // SlideShow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 400);
            this.CloseButtonVisible = false;
            this.Controls.Add(this.groupBox_captions);
            this.Controls.Add(this.checkBox_withPause);
            this.Controls.Add(this.label_interval);
            this.Controls.Add(this.numericUpDown_interval);
            this.Controls.Add(this.label_seconds);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.label_keys);
            this.DockAreas = DockAreas.Document;
            this.HideOnClose = true;
            this.Name = "SlideShow";
            this.Tag = "SLIDESHOW";
            this.TabText = "Slide show";
            this.Text = "Slide show";
            this.groupBox_captions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_interval)).EndInit();
            this.ResumeLayout(false);
        }

        private void button_start_Click(object sender, EventArgs e)
        {
            MainForm.Instance.RunSlideShow();
        }
    }
}
