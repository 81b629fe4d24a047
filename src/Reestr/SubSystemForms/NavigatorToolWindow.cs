/*
 * Dockable tool window whose client area is filled by a NavigatorBoard. While the window is open,
 * the main preview's DrawingBoard has boolIsThisLinkedWithNavigatorTool set to true; the
 * constructor sets it and FormClosing clears it. Both steps are skipped when main_photo_privew is
 * null. Every control in the window gets a MouseEnter handler, so hovering over a control gives it
 * focus and puts its Name in the window title.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr.SubSystemForms
{
	/// <summary>
	/// Summary description for NavigatorToolWindow.
	/// </summary>
	public class NavigatorToolWindow : FormWindow
	{
        private System.ComponentModel.IContainer components;
        public NavigatorBoard navigatorBoard1;
		
        protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not from the finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.navigatorBoard1 = new NavigatorBoard();
            this.SuspendLayout();
            // 
            // navigatorBoard1
            // 
            this.navigatorBoard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigatorBoard1.Location = new System.Drawing.Point(0, 0);
            this.navigatorBoard1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.navigatorBoard1.Name = "navigatorBoard1";
            this.navigatorBoard1.Size = new System.Drawing.Size(414, 373);
            this.navigatorBoard1.TabIndex = 0;
            this.navigatorBoard1.ZoomFactor = 1D;
            this.navigatorBoard1.ZoomOnMouseWheel = true;
            // 
            // NavigatorToolWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 373);
            this.Controls.Add(this.navigatorBoard1);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop));
            this.Name = "NavigatorToolWindow";
            this.HideOnClose = true;
            this.TabText = "NavigatorToolWindow";
            this.Tag = "NAVIGATOR";
            this.Text = "NavigatorToolWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NavigatorToolWindow_FormClosing);
            this.ResumeLayout(false);
		}
		#endregion
		
        public NavigatorToolWindow()
        {
            InitializeComponent();
            if (Reestr.MainForm.Instance.main_photo_privew != null)
            {
                Reestr.MainForm.Instance.main_photo_privew.myImageControl1.DrawingBoard1.boolIsThisLinkedWithNavigatorTool = true;//мы разрешили изменять ченить тут
            }
            // This runs after InitializeComponent, so navigatorBoard1 and its child controls
            // already exist and get the handler.
            AddIventsToAllControls(this);
            // With KeyPreview on, the form sees key events before the focused control does.
            this.KeyPreview = true;
        }

        public void AddIventsToAllControls(Control c)
        {
            RecursionOfControls(c);
        }

        public void AddIventsToAllControlsWithName(string nameOfControls)
        {
            // Only the first control found with that name on each branch, together with its whole
            // subtree, is wired.
            RecursionOfControls(this, nameOfControls);
        }

        /// <summary>
        /// The tree is walked depth first, with each parent wired before its children; calling this
        /// again on the same control adds a second handler.
        /// </summary>
        private void RecursionOfControls(Control c)
        {
            SetBaseIventsForControls(c);
            for (int i = 0; i < c.Controls.Count; i++)
            {
                RecursionOfControls(c.Controls[i]);
            }
        }

        /// <summary>
        /// Only a control whose name matches is wired, and then its whole subtree is wired without
        /// further name checks; under a non-matching control the search goes on in its children.
        /// </summary>
        private void RecursionOfControls(Control c, string nameOfControls)
        {
            if (c.Name.Equals(nameOfControls))
            {
                SetBaseIventsForControls(c);
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    RecursionOfControls(c.Controls[i]);
                }
            }
            else
            {
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    RecursionOfControls(c.Controls[i], nameOfControls);
                }
            }
        }


        public void SetBaseIventsForControls(Control c)
        {
            // Each call adds one more handler, and no code shown here removes it.
            c.MouseEnter += new System.EventHandler(WriteNameOfControl);
        }

        private void WriteNameOfControl(object sender, EventArgs e)
        {
            Control o = (Control)sender;
            // Focus is taken on hover, so keyboard input goes to the control under the pointer
            // without a click.
            if (!o.Focused)
            {
                o.Focus();
            }
            // The title then shows the Name of the last control entered, replacing the text set by
            // the designer.
            this.Text = o.Name;
        }

        private void NavigatorToolWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Reestr.MainForm.Instance.main_photo_privew != null)
            {
                Reestr.MainForm.Instance.main_photo_privew.myImageControl1.DrawingBoard1.boolIsThisLinkedWithNavigatorTool = false;//запрещаем изменять ченить тут
            }
        }
	}
}
