/*
 * Builds the basic edit window: a menu strip docked on the left, with the item actions, and beside
 * it the shared parameter panel for crop, straighten or resize. The rotate, flip and "undo all"
 * items get the click handler passed to the constructor and differ only by their Tag strings. The
 * auto actions and the two undo items for the selected photos have handlers here that call
 * MainForm.Instance directly. GetPanel hands the three Edit_BA_* types to the base's cached
 * parameter panel and returns null for every other type, so ShowPanel leaves the host empty for
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reestr;

namespace EasyDigitalPhotoEditor.EditWindows
{
    /// <summary>
    /// The basic window: at its left the actions that need no panel (rotate and flip the current
    /// photo through MainForm's menu Tags; auto levels, auto contrast and auto colour enhance of the
    /// selected photos and the current one; undo), beside them the Edit_BA_* panels of crop,
    /// straighten and resize.
    /// </summary>
    public class BasicEditWindow : EditWindow
    {
        /// <summary>
        /// The strength of the three auto actions in percent (the parameter sets' default).
        /// </summary>
        public const int AutoLevelPercent = 100;

        /// <summary>
        /// The strip and its items are built in the constructor; the two separators are created
        /// inline and are not kept in fields.
        /// </summary>
        public MenuStrip menuStrip_Actions;
        public ToolStripMenuItem menuItem_RotateLeft;
        public ToolStripMenuItem menuItem_RotateRight;
        public ToolStripMenuItem menuItem_FlipHorizontal;
        public ToolStripMenuItem menuItem_FlipVertical;
        public ToolStripMenuItem menuItem_AutoLevels;
        public ToolStripMenuItem menuItem_AutoContrast;
        public ToolStripMenuItem menuItem_AutoColorEnhance;
        public ToolStripMenuItem menuItem_UndoLastStep;
        public ToolStripMenuItem menuItem_UndoAll;
        public ToolStripMenuItem menuItem_UndoAllSelected;

        /// <summary>
        /// mainMenuClick is MainForm's handler of the menu Tags; the rotate, flip and undo-all items
        /// carry its Tags.
        /// </summary>
        public BasicEditWindow(EventHandler mainMenuClick) : base("Basic editing")
        {
            // Every item is created before any is configured, because AddRange below needs all of
            // them at once.
            this.menuStrip_Actions = new MenuStrip();
            this.menuItem_RotateLeft = new ToolStripMenuItem();
            this.menuItem_RotateRight = new ToolStripMenuItem();
            this.menuItem_FlipHorizontal = new ToolStripMenuItem();
            this.menuItem_FlipVertical = new ToolStripMenuItem();
            this.menuItem_AutoLevels = new ToolStripMenuItem();
            this.menuItem_AutoContrast = new ToolStripMenuItem();
            this.menuItem_AutoColorEnhance = new ToolStripMenuItem();
            this.menuItem_UndoLastStep = new ToolStripMenuItem();
            this.menuItem_UndoAll = new ToolStripMenuItem();
            this.menuItem_UndoAllSelected = new ToolStripMenuItem();
            // Layout stays suspended while the items are added and set up; it resumes with
            // PerformLayout at the end, so the strip is laid out once.
            this.menuStrip_Actions.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_Actions
            // 
            this.menuStrip_Actions.Dock = DockStyle.Left;
            // Together with DockStyle.Left this stacks the items top to bottom; items that do not
            // fit in the height go to the overflow.
            this.menuStrip_Actions.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            // Screen order: the four rotate/flip items, a separator, the three auto actions, a
            // separator, then the three undo items.
            this.menuStrip_Actions.Items.AddRange(new ToolStripItem[] {
                this.menuItem_RotateLeft,
                this.menuItem_RotateRight,
                this.menuItem_FlipHorizontal,
                this.menuItem_FlipVertical,
                new ToolStripSeparator(),
                this.menuItem_AutoLevels,
                this.menuItem_AutoContrast,
                this.menuItem_AutoColorEnhance,
                new ToolStripSeparator(),
                this.menuItem_UndoLastStep,
                this.menuItem_UndoAll,
                this.menuItem_UndoAllSelected});
            this.menuStrip_Actions.Name = "menuStrip_Actions";
            this.menuStrip_Actions.Size = new Size(150, 600);
            // 
            // the rotate, flip and undo-all items: MainForm.MainMenuClick
            // 
            this.menuItem_RotateLeft.Name = "menuItem_RotateLeft";
            // Changing one of these Tag strings changes which action mainMenuClick sees for the
            // item; the Text is only what is displayed.
            this.menuItem_RotateLeft.Tag = "ROTATELEFT";
            this.menuItem_RotateLeft.Text = "Rotate left";
            // The same delegate is attached to five items, so the only thing that differs between
            // their calls is the sender and its Tag.
            this.menuItem_RotateLeft.Click += mainMenuClick;
            this.menuItem_RotateRight.Name = "menuItem_RotateRight";
            this.menuItem_RotateRight.Tag = "ROTATERIGHT";
            this.menuItem_RotateRight.Text = "Rotate right";
            this.menuItem_RotateRight.Click += mainMenuClick;
            this.menuItem_FlipHorizontal.Name = "menuItem_FlipHorizontal";
            this.menuItem_FlipHorizontal.Tag = "FLIPHORIZONTAL";
            this.menuItem_FlipHorizontal.Text = "Flip horizontal";
            this.menuItem_FlipHorizontal.Click += mainMenuClick;
            this.menuItem_FlipVertical.Name = "menuItem_FlipVertical";
            this.menuItem_FlipVertical.Tag = "FLIPVERTICAL";
            this.menuItem_FlipVertical.Text = "Flip vertical";
            this.menuItem_FlipVertical.Click += mainMenuClick;
            // "Undo all" acts on the current photo through mainMenuClick, whereas "Undo all
            // (selected)" further down calls the images list directly.
            this.menuItem_UndoAll.Name = "menuItem_UndoAll";
            this.menuItem_UndoAll.Tag = "UNDO";
            this.menuItem_UndoAll.Text = "Undo all";
            this.menuItem_UndoAll.ToolTipText = "Restore the original of this photo";
            this.menuItem_UndoAll.Click += mainMenuClick;
            // 
            // the auto actions and the undo of the selected photos
            // 
            this.menuItem_AutoLevels.Name = "menuItem_AutoLevels";
            this.menuItem_AutoLevels.Text = "Auto levels";
            // These items do not go through mainMenuClick; their handlers below call
            // MainForm.Instance themselves.
            this.menuItem_AutoLevels.Click += new EventHandler(this.menuItem_AutoLevels_Click);
            this.menuItem_AutoContrast.Name = "menuItem_AutoContrast";
            this.menuItem_AutoContrast.Text = "Auto contrast";
            this.menuItem_AutoContrast.Click += new EventHandler(this.menuItem_AutoContrast_Click);
            this.menuItem_AutoColorEnhance.Name = "menuItem_AutoColorEnhance";
            this.menuItem_AutoColorEnhance.Text = "Auto color enhance";
            this.menuItem_AutoColorEnhance.Click += new EventHandler(this.menuItem_AutoColorEnhance_Click);
            this.menuItem_UndoLastStep.Name = "menuItem_UndoLastStep";
            this.menuItem_UndoLastStep.Text = "Undo last step";
            this.menuItem_UndoLastStep.ToolTipText = "Remove the last step of the selected photos";
            this.menuItem_UndoLastStep.Click += new EventHandler(this.menuItem_UndoLastStep_Click);
            this.menuItem_UndoAllSelected.Name = "menuItem_UndoAllSelected";
            this.menuItem_UndoAllSelected.Text = "Undo all (selected)";
            this.menuItem_UndoAllSelected.ToolTipText = "Restore the originals of the selected photos";
            this.menuItem_UndoAllSelected.Click += new EventHandler(this.menuItem_UndoAllSelected_Click);
            // 
            // BasicEditWindow
            // 
            this.Controls.Add(this.menuStrip_Actions);
            // The Tag EDITWINDOW_BASIC tells this window apart from the colour-adjustment and
            // effects windows, each of which sets its own.
            this.Name = "BasicEditWindow";
            this.Tag = "EDITWINDOW_BASIC";
            // Resumes the strip first and then the window, in the reverse order of the suspends
            // above.
            this.menuStrip_Actions.ResumeLayout(false);
            this.menuStrip_Actions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Crop, straighten and resize each get the Edit_EffectParameters_Panel that the base makes
        /// once per type and then reuses; any other type returns null.
        /// </summary>
        protected override UserControl GetPanel(ENUM_PROGRAM_Active_Panels type)
        {
            switch (type)
            {
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Crop:
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Straighten:
                case ENUM_PROGRAM_Active_Panels.Edit_BA_Resize:
                    return GetParametersPanel(type);
            }
            return null;
        }

        /// <summary>
        /// The selected photos and the current one when the strip is there, else the current one.
        /// </summary>
        private void menuItem_AutoLevels_Click(object sender, EventArgs e)
        {
            // A non-null form_ImagesList decides between the two paths: the selected photos plus
            // the current one, or the current photo alone; both paths receive 100.
            if (MainForm.Instance.form_ImagesList != null) MainForm.Instance.AutoLevelsCurrent_ApplyForSELECTED(AutoLevelPercent);
            else MainForm.Instance.AutoLevels_ApplyForOneFunction(AutoLevelPercent);
        }

        private void menuItem_AutoContrast_Click(object sender, EventArgs e)
        {
            // The same choice as for auto levels, with the contrast variants of the MainForm
            // calls.
            if (MainForm.Instance.form_ImagesList != null) MainForm.Instance.AutoContrastCurrent_ApplyForSELECTED(AutoLevelPercent);
            else MainForm.Instance.AutoContrast_ApplyForOneFunction(AutoLevelPercent);
        }

        private void menuItem_AutoColorEnhance_Click(object sender, EventArgs e)
        {
            // The same choice again, for colour enhance; all three auto actions pass the one
            // constant, AutoLevelPercent.
            if (MainForm.Instance.form_ImagesList != null) MainForm.Instance.AutoColorEnhanceCurrent_ApplyForSELECTED(AutoLevelPercent);
            else MainForm.Instance.AutoColorEnhance_ApplyForOneFunction(AutoLevelPercent);
        }

        private void menuItem_UndoLastStep_Click(object sender, EventArgs e)
        {
            // Removes the last history step of the selected photos through the images list.
            MainForm.Instance.form_ImagesList.ResetEditingsParams_OneStepRollback();
        }

        private void menuItem_UndoAllSelected_Click(object sender, EventArgs e)
        {
            // Restores the originals of every selected photo, whereas the "Undo all" item above
            // only handles the current photo, through mainMenuClick.
            MainForm.Instance.form_ImagesList.ResetEditingsParams();
        }
    }
}
