/*
 * Static helpers that show Windows Forms message boxes with one OK button and differ in caption
 * and icon. processException turns an exception into text and shows it through mesError.
 */
using System;
using System.Windows.Forms;

namespace Reestr
{
    public class UserMessages
    {
        /// <summary>
        /// Uses the caller's caption, and DefaultDesktopOnly puts the box on the active desktop.
        /// </summary>
        public static void Message(string mes, string cap)
        {
            MessageBox.Show(mes, cap,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1,
                MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Passing null as owner leaves the box without an owner window.
        /// </summary>
        public static void mesExclaim(string mes)
        {
            DialogResult res = System.Windows.Forms.MessageBox.Show(null, mes, "Внимание!",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public static void mesInfo(string mes)
        {
            DialogResult res = System.Windows.Forms.MessageBox.Show(null, mes, "Сообщение",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information);

        }

        public static void mesError(string mes)
        {
            MessageBox.Show(null, mes, "Ошибка!",
               MessageBoxButtons.OK,
               MessageBoxIcon.Stop);

        }

        /// <summary>
        /// Joins Message, Source, StackTrace and TargetSite with blank lines and dash separators.
        /// Only this exception is shown; InnerException is not read.
        /// </summary>
        public static void processException(Exception ex)
        {
            mesError(ex.Message + "\n\n" +
                "Source: " + ex.Source + "\n-------" +
                "\nStackTrace: " + ex.StackTrace + "\n-------" +
                "\nTargetSite: " + ex.TargetSite);
        }




    }
}
