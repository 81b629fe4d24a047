using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// The system metrics the program reads, as the Windows GetSystemMetrics indexes name them;
    /// they are answered from SystemInformation, so no user32 is needed.
    /// </summary>
    public static class PlatformInvokeUSER32
    {
        public static int GetSystemMetrics(SystemMetric smIndex)
        {
            switch (smIndex)
            {
                case SystemMetric.SM_CYHSCROLL:
                    return SystemInformation.HorizontalScrollBarHeight;
            }
            return 0;
        }
    }

    /// <summary>
    /// Indexes of GetSystemMetrics (the values of the Windows SM_ constants).
    /// </summary>
    public enum SystemMetric
    {
        /// <summary>
        /// The height of a horizontal scroll bar.
        /// </summary>
        SM_CYHSCROLL = 3
    }
}
