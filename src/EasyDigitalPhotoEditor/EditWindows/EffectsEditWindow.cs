/*
 * Builds the effects edit window. Edge and soft light have panel classes of their own: each is
 * created on its first request, kept in a field and initialised here. The six other effects use
 * the base's cached Edit_EffectParameters_Panel for their type. InitPanel recognises the two
 * special panels by reference and passes every other panel to the base.
 */
using System.Windows.Forms;
using Reestr;

namespace EasyDigitalPhotoEditor.EditWindows
{
    /// <summary>
    /// The effects window: the Edit_EF* panels of the Edit menu's effects.
    /// </summary>
    public class EffectsEditWindow : EditWindow
    {
        /// <summary>
        /// Both fields stay null until GetPanel first asks for their type; after that the same
        /// instance is shown each time.
        /// </summary>
        public Edit_EFEdge_Panel edgePanel;
        public Edit_EFSoftLight_Panel softLightPanel;

        public EffectsEditWindow() : base("Effects")
        {
            this.Name = "EffectsEditWindow";
            this.Tag = "EDITWINDOW_EFFECTS";
        }

        protected override UserControl GetPanel(ENUM_PROGRAM_Active_Panels type)
        {
            switch (type)
            {
                case ENUM_PROGRAM_Active_Panels.Edit_EFEdge_Panel:
                    if (edgePanel == null)
                    {
                        edgePanel = new Edit_EFEdge_Panel();
                        // The inner table is set to fill the panel, so its content follows the
                        // host's size once ShowPanel docks the panel.
                        edgePanel.tableLayoutPanel1.Dock = DockStyle.Fill;
                    }
                    return edgePanel;
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftLight_Panel:
                    if (softLightPanel == null)
                    {
                        softLightPanel = new Edit_EFSoftLight_Panel();
                        softLightPanel.tableLayoutPanel1.Dock = DockStyle.Fill;
                    }
                    return softLightPanel;
                case ENUM_PROGRAM_Active_Panels.Edit_EFUnSharpMask_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFNoise_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFJitter_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFGaussianBlur_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFSepia_Panel:
                case ENUM_PROGRAM_Active_Panels.Edit_EFSoftFocuse_Panel:
                    // These six types build their rows in
                    // Edit_EffectParameters_Panel.AddParameterRows.
                    return GetParametersPanel(type);
            }
            return null;
        }

        protected override void InitPanel(UserControl panel)
        {
            // Comparison is by reference. ShowPanel only calls InitPanel with a non-null panel, so
            // a field that was never created cannot match.
            if (panel == edgePanel)
            {
                edgePanel.initControls();
                edgePanel.initImage();
            }
            else if (panel == softLightPanel)
            {
                softLightPanel.initControls();
                softLightPanel.initImage();
            }
            else base.InitPanel(panel);
        }
    }
}
