using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Reestr;
using Reestr.SubSystemForms;
using WeifenLuo.WinFormsUI.Docking;

namespace EasyDigitalPhotoEditor.EditWindows
{
    /// <summary>
    /// Base of the three edit windows, docked at the right of the main view in Edit mode. A window
    /// hosts, filling panelHost, the edit panel of the panel type it is asked for when it has one;
    /// the panel is made the first time and kept, and initialised for the current photo each time.
    /// </summary>
    public class EditWindow : FormWindow
    {
        public Panel panelHost;
        /// <summary>
        /// The window's title above the panel (the dock panes draw no captions or tabs).
        /// </summary>
        public Label labelTitle;
        public UserControl currentPanel;
        public ENUM_PROGRAM_Active_Panels currentPanelType = ENUM_PROGRAM_Active_Panels.NONE;
        /// <summary>
        /// The text of the Edit-menu item last chosen for this window, shown as its title.
        /// </summary>
        public string strPanelTitle;
        /// <summary>
        /// The photo the panel was last initialised with (global id); Guid.Empty when none.
        /// </summary>
        public Guid guidPanelPhoto = Guid.Empty;
        /// <summary>
        /// Set when the current photo was rendered again, so its panel is initialised again.
        /// </summary>
        public bool boolMustRefreshPanel;

        private readonly string strWindowTitle;

        public EditWindow(string title)
        {
            strWindowTitle = title;
            this.panelHost = new Panel();
            this.labelTitle = new Label();
            this.SuspendLayout();
            // 
            // panelHost
            // 
            this.panelHost.Dock = DockStyle.Fill;
            this.panelHost.Name = "panelHost";
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new Padding(6, 0, 0, 0);
            this.labelTitle.Size = new Size(700, 24);
            this.labelTitle.Text = title;
            this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // EditWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 600);
            this.CloseButtonVisible = false;
            this.Controls.Add(this.panelHost);
            this.Controls.Add(this.labelTitle);
            this.DockAreas = DockAreas.DockRight | DockAreas.DockLeft | DockAreas.Document | DockAreas.Float;
            this.HideOnClose = true;
            this.TabText = title;
            this.Text = title;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the panel of the type with the current photo: initControls, then initImage once the
        /// panel has its size. While the current photo's picture is not loaded, or the window has
        /// no panel for the type, the window stays empty.
        /// </summary>
        public void ShowPanel(ENUM_PROGRAM_Active_Panels type)
        {
            currentPanelType = type;
            Text = TabText = labelTitle.Text = (strPanelTitle != null && MainForm.Instance.GetEditWindowOfPanel(type) == this) ? strPanelTitle : strWindowTitle;

            UserControl panel = null;
            bool ready = MainForm.Instance.IsCurrentPhotoReadyForEditing();
            if (ready)
            {
                panel = GetPanel(type);
            }
            if (panel != currentPanel)
            {
                panelHost.Controls.Clear();
                if (panel != null)
                {
                    panel.Dock = DockStyle.Fill;
                    panelHost.Controls.Add(panel);
                }
                currentPanel = panel;
            }
            if (ready)
            {
                guidPanelPhoto = MainForm.Instance.currentImageObject.IdVirtualImages_Global;
                boolMustRefreshPanel = false;
            }
            if (panel != null)
            {
                panelHost.PerformLayout();
                InitPanel(panel);
            }
        }

        /// <summary>
        /// The panel of the type, made the first time; null when this window has none for it.
        /// </summary>
        protected virtual UserControl GetPanel(ENUM_PROGRAM_Active_Panels type)
        {
            return null;
        }

        /// <summary>
        /// The Edit_EffectParameters_Panel of each effect type shown in this window, made the first time.
        /// </summary>
        public Dictionary<ENUM_PROGRAM_Active_Panels, Edit_EffectParameters_Panel> parametersPanels = new Dictionary<ENUM_PROGRAM_Active_Panels, Edit_EffectParameters_Panel>();

        protected Edit_EffectParameters_Panel GetParametersPanel(ENUM_PROGRAM_Active_Panels type)
        {
            if (!parametersPanels.ContainsKey(type)) parametersPanels[type] = new Edit_EffectParameters_Panel(type);
            return parametersPanels[type];
        }

        /// <summary>
        /// Initialises the panel (one of those GetPanel makes) for the current photo.
        /// </summary>
        protected virtual void InitPanel(UserControl panel)
        {
            Edit_EffectParameters_Panel parametersPanel = panel as Edit_EffectParameters_Panel;
            if (parametersPanel != null)
            {
                parametersPanel.initControls();
                parametersPanel.initImage();
            }
        }
    }
}
