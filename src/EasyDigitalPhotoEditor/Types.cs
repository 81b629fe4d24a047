/*
 * Declares two thumbnail event delegates and SIZE, whose cx and cy fields keep declaration order
 * for native interop.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EasyDigitalPhotoEditor
{
    public delegate void ThumbnailImageEventHandler(object sender, ThumbnailImageEventArgs e);
    public delegate void ThumbnailControllerEventHandler(object sender, ThumbnailControllerEventArgs e);

    #region SIZE
    [StructLayout(LayoutKind.Sequential)]
    public struct SIZE
    {
        public int cx;
        public int cy;
    }
    #endregion
}
