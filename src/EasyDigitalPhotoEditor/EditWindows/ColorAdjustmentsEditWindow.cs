/*
 * Builds the colour adjustments edit window. It sets its own Name and its Tag EDITWINDOW_COLORADJ.
 * For the six EditCA* panel types it returns the base's cached Edit_EffectParameters_Panel for
 * that type. Any other type gets null, so ShowPanel leaves the window empty.
 */
using System.Windows.Forms;
using Reestr;

namespace EasyDigitalPhotoEditor.EditWindows
{
    /// <summary>
    /// The colour adjustments window: the EditCA* panels of brightness and contrast, levels,
    /// saturation, colorize, colour balance and colour stretch.
    /// </summary>
    public class ColorAdjustmentsEditWindow : EditWindow
    {
        public ColorAdjustmentsEditWindow() : base("Color adjustments")
        {
            this.Name = "ColorAdjustmentsEditWindow";
            this.Tag = "EDITWINDOW_COLORADJ";
        }

        /// <summary>
        /// All six types share one panel class; the type passed to GetParametersPanel decides which
        /// rows that panel builds.
        /// </summary>
        protected override UserControl GetPanel(ENUM_PROGRAM_Active_Panels type)
        {
            switch (type)
            {
                case ENUM_PROGRAM_Active_Panels.EditCABrightnessAndContrast:
                case ENUM_PROGRAM_Active_Panels.EditCALevels:
                case ENUM_PROGRAM_Active_Panels.EditCASaturation:
                case ENUM_PROGRAM_Active_Panels.EditCAColorize:
                case ENUM_PROGRAM_Active_Panels.EditCAColorBalance:
                case ENUM_PROGRAM_Active_Panels.EditCAColorStretch:
                    return GetParametersPanel(type);
            }
            return null;
        }
    }
}
