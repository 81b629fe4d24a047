/*
 * Extends ShadowLabel so its shadow and pressed look follow the mouse and a stored active flag.
 * Handlers wired in InitializeComponent show the shadow on hover or press, and on leave or release
 * SetActiveLabel restores the look the flag selects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms.Design;

namespace EasyDigitalPhotoEditor
{
    [ToolboxItem(true)]
    public class MyShadowActiveLabel : MJW.Guardian.RuntimeComponents.ShadowLabel
    {
        /// <summary>
        /// Active flag read by SetActiveLabel; false until SetActiveFlag sets it.
        /// </summary>
        bool set = false;
        /// <summary>
        /// Stores the flag and applies its look at once rather than waiting for the next mouse
        /// event.
        /// </summary>
        public void SetActiveFlag(bool setactiveflag)
        {
            set = setactiveflag;
            SetActiveLabel();
        }
        public MyShadowActiveLabel()
            : base()
        {
            InitializeComponent();
            // Starts without a shadow, matching an inactive label.
            this.DrawShadow = false;
        }

        #region WINDOWS_FORM_SPECIFIC_FUNCTIONS

        private void MyShadowActiveLabel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.DrawShadow = true;
        }

        private void MyShadowActiveLabel_MouseLeave(object sender, EventArgs e)
        {
            this.DrawShadow = false;
            SetActiveLabel();
        }

        private void MyShadowActiveLabel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseButtonPress = true;
            this.DrawShadow = true;
            this.Update();
        }

        private void MyShadowActiveLabel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.MouseButtonPress = false;
            this.DrawShadow = true;
            // Runs after the press is cleared, so an active label returns to the pressed look and
            // an inactive one loses the shadow set just above.
            SetActiveLabel();
            this.Update();
        }

        void SetActiveLabel()
        {
            if (set == true)
            {
                this.MouseButtonPress = true;
                this.DrawShadow = true;
            }
            else
            {
                this.MouseButtonPress = false;
                this.DrawShadow = false;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MyShadowActiveLabel_MouseMove);
            this.MouseLeave += new EventHandler(this.MyShadowActiveLabel_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MyShadowActiveLabel_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MyShadowActiveLabel_MouseUp);
        }
        #endregion

    }

}
