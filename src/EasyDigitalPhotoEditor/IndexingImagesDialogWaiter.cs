/*
 * Shows a small fixed progress window while hashing runs on another thread, which writes
 * int_currentvalue and int_maxValue and calls init; the form's own 200 ms timer also calls init
 * and closes the window once MainForm.Instance.boolIsAllHashesReadReady is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Small progress window shown while a folder's files are hashed (SaveDirectoryWithImagesToDB
    /// with its waiter on). The indexing thread sets int_currentvalue and int_maxValue and calls
    /// init(); a timer shows them, and the window closes when all hashes are read.
    /// </summary>
    public class IndexingImagesDialogWaiter : Form
    {
        /// <summary>
        /// Written by the indexing thread and copied into the bar only through init.
        /// </summary>
        public int int_currentvalue;
        public int int_maxValue;

        private Label label1;
        private ProgressBar progressBar1;
        private Timer timer1;
        private System.ComponentModel.IContainer components;

        public IndexingImagesDialogWaiter()
        {
            InitializeComponent();
            this.Text = Reestr.MainForm.Instance.GS("other_Indexingandaddingnewphotostotheprogrambase");
            this.label1.Text = this.Text;
        }

        /// <summary>
        /// Takes int_maxValue and int_currentvalue over into the bar; callable from any thread.
        /// </summary>
        public void init()
        {
            // Before the handle exists the update runs directly; afterwards calls from other
            // threads are queued with BeginInvoke, which does not wait.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)init);
                return;
            }
            // Maximum is kept at least 1 and Value clamped into 0..Maximum, so zero or
            // overshooting counts never reach ProgressBar out of range; max 0 and current 5 give
            // Maximum 1, Value 1.
            this.progressBar1.Maximum = Math.Max(1, int_maxValue);
            this.progressBar1.Value = Math.Max(0, Math.Min(int_currentvalue, this.progressBar1.Maximum));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            init();
            if (Reestr.MainForm.Instance.boolIsAllHashesReadReady)
            {
                // The timer is stopped before Close so no further tick runs.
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
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoEllipsis = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 20);
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(12, 40);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(376, 20);
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // IndexingImagesDialogWaiter
            //
            this.ClientSize = new System.Drawing.Size(400, 74);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndexingImagesDialogWaiter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
