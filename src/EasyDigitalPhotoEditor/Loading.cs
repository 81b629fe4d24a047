using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// The small "please wait" window that MainForm keeps in loadingDlg; nothing opens it.
    /// </summary>
    public class Loading : Form
    {
    }
}
