/*
 * Shows the progress of a folder import without owning it: every 250 ms the timer reads the shared
 * counters and names from MainForm.Instance and redraws the labels and the bar, so the import must
 * keep those fields current. The window shuts itself once the import reports nothing left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reestr;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Small progress window of File > Add folder. A timer shows the folder and file that
    /// methodNewAddedFilesFactory is importing (strForWaiterCurrentFolderNameToAdd,
    /// strForWaiterCurrentFileNameToAdd) and how many of the queued files are done; the window
    /// closes when the import queue is empty and its last file is done.
    /// </summary>
    public class WaiterAddNewFolder : Form
    {
        private Label label_folder;
        private Label label_file;
        private ProgressBar progressBar1;
        private Timer timer1;
        private System.ComponentModel.IContainer components;

        public WaiterAddNewFolder()
        {
            InitializeComponent();
            this.Text = MainForm.Instance.GS("other_Addingnewphotostotheprogrambase");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            MainForm main = MainForm.Instance;
            // Math.Max keeps Maximum at least 1, so an unset count of 0 still gives a valid bar
            // (total 1).
            int total = Math.Max(1, main.intCountOfStackForForNewAddedFiles);
            // Files taken off the stack count as done: with 10 queued and 3 left, done is 7.
            int done = total - main.stackForNewAddedFiles.Count;
            this.label_folder.Text = main.strForWaiterCurrentFolderNameToAdd;
            this.label_file.Text = main.strForWaiterCurrentFileNameToAdd;
            // Maximum is set before Value so the new Value is checked against the new range.
            this.progressBar1.Maximum = total;
            // If the stack holds more than the recorded count, done goes negative; clamping into
            // 0..total keeps ProgressBar.Value from throwing ArgumentOutOfRangeException.
            this.progressBar1.Value = Math.Max(0, Math.Min(done, total));
            if ((main.stackForNewAddedFiles.Count == 0) && (main.int_forstatus_N_stackForNewAddedFiles == 0))
            {
                // The timer stops before Close so it raises no further Tick.
                this.timer1.Enabled = false;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_folder = new System.Windows.Forms.Label();
            this.label_file = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // label_folder
            //
            this.label_folder.AutoEllipsis = true;
            this.label_folder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_folder.Location = new System.Drawing.Point(12, 10);
            this.label_folder.Name = "label_folder";
            this.label_folder.Size = new System.Drawing.Size(416, 18);
            //
            // label_file
            //
            this.label_file.AutoEllipsis = true;
            this.label_file.Location = new System.Drawing.Point(12, 32);
            this.label_file.Name = "label_file";
            this.label_file.Size = new System.Drawing.Size(416, 18);
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(12, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(416, 20);
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // WaiterAddNewFolder
            //
            this.ClientSize = new System.Drawing.Size(440, 88);
            this.Controls.Add(this.label_folder);
            this.Controls.Add(this.label_file);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaiterAddNewFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
