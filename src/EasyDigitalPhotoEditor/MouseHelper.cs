using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// The wheel of the mouse over a control as two events: WheelForward when the wheel turns away
    /// from the user, WheelBackward when it turns towards the user.
    /// </summary>
    public class MouseHelper
    {
        public event MouseEventHandler WheelBackward;
        public event MouseEventHandler WheelForward;

        public MouseHelper(Control c)
        {
            c.MouseWheel += new MouseEventHandler(Control_MouseWheel);
        }

        private void Control_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                if (WheelForward != null) WheelForward(sender, e);
            }
            else if (e.Delta < 0)
            {
                if (WheelBackward != null) WheelBackward(sender, e);
            }
        }
    }
}
