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

        protected override UserControl GetPanel(ENUM_PROGRAM_Active_Panels type)
        {
            // The EditCA* panels come here, one case each as in EffectsEditWindow.
            return null;
        }
    }
}
