using System;
using System.IO;
using System.Windows.Forms;

namespace Reestr
{
    static class Program
    {
        /// <summary>
        /// Starts the main window. The first argument, a photo or a folder, is handed to it as a
        /// full path; without one the main window opens empty.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MainForm form = new MainForm();
            if (args.Length > 0)
            {
                form.strCurrentFullNameOfFileOrDir = Path.GetFullPath(args[0]);
                form.boolIsThisFirstImageLoading = true;
            }
            Application.Run(form);
        }
    }
}
