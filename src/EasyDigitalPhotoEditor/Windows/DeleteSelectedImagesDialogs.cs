using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor.Windows
{
    /// <summary>
    /// Removing photos reached through a folder: OK deletes them from disk (into the trash) and
    /// from the catalogue, Ignore removes them from the catalogue only, Cancel does nothing.
    /// </summary>
    public class DeleteSelectedImagesFromFolder : Form
    {
        public DeleteSelectedImagesFromFolder(ArrayList selectedVIOs)
        {
            DeleteDialogLayout.Build(this, "Remove photos",
                DeleteDialogLayout.CountText(selectedVIOs) + "\r\n\r\n" +
                "Delete from disk: the files are moved to the trash and leave the catalogue.\r\n" +
                "Remove from catalogue: the files stay on disk.",
                new string[] { "Delete from disk", "Remove from catalogue", "Cancel" },
                new DialogResult[] { DialogResult.OK, DialogResult.Ignore, DialogResult.Cancel });
        }
    }

    /// <summary>
    /// Removing photos from the album they were reached through: OK detaches them from it (the
    /// photos stay in the catalogue), Cancel does nothing.
    /// </summary>
    public class DeleteSelectedImagesFromAlbum : Form
    {
        public DeleteSelectedImagesFromAlbum(ArrayList selectedVIOs, AlbumNode album)
        {
            DeleteDialogLayout.Build(this, "Remove photos from the album",
                DeleteDialogLayout.CountText(selectedVIOs) + "\r\n\r\n" +
                "They are removed from the album \"" + (album == null ? "" : album.RealName) + "\" and stay in the catalogue.",
                new string[] { "Remove from album", "Cancel" },
                new DialogResult[] { DialogResult.OK, DialogResult.Cancel });
        }
    }

    /// <summary>
    /// Removing photos from the keyword they were reached through: OK detaches them from it (the
    /// photos stay in the catalogue), Cancel does nothing.
    /// </summary>
    public class DeleteSelectedImagesFromKeyword : Form
    {
        public DeleteSelectedImagesFromKeyword(ArrayList selectedVIOs, KeywordNode keyword)
        {
            DeleteDialogLayout.Build(this, "Remove photos from the keyword",
                DeleteDialogLayout.CountText(selectedVIOs) + "\r\n\r\n" +
                "The keyword \"" + (keyword == null ? "" : keyword.RealName) + "\" is taken off them; they stay in the catalogue.",
                new string[] { "Remove from keyword", "Cancel" },
                new DialogResult[] { DialogResult.OK, DialogResult.Cancel });
        }
    }

    /// <summary>
    /// The look the three removal dialogs share: the message above a row of buttons, each closing
    /// the dialog with its result; the last one cancels.
    /// </summary>
    internal static class DeleteDialogLayout
    {
        public static string CountText(ArrayList selectedVIOs)
        {
            if (selectedVIOs.Count == 1)
            {
                return "Remove the photo \"" + ((VirtualImagesObject)selectedVIOs[0]).Name + "\"?";
            }
            return "Remove the " + selectedVIOs.Count.ToString() + " selected photos?";
        }

        public static void Build(Form form, string caption, string message, string[] buttons, DialogResult[] results)
        {
            form.SuspendLayout();
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 12);
            label.MaximumSize = new Size(440, 0);
            label.Name = "label_Message";
            label.Text = message;
            form.Controls.Add(label);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Height = 40;
            panel.Name = "flowLayoutPanel_Buttons";
            panel.Padding = new Padding(6);
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.AutoSize = true;
                button.DialogResult = results[i];
                button.Name = "button_" + results[i].ToString();
                button.Text = buttons[i];
                panel.Controls.Add(button);
                if (results[i] == DialogResult.Cancel)
                {
                    form.CancelButton = button;
                }
            }
            form.Controls.Add(panel);

            form.AutoScaleDimensions = new SizeF(6F, 13F);
            form.AutoScaleMode = AutoScaleMode.Font;
            form.ClientSize = new Size(470, 150);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = caption;
            form.ResumeLayout(false);
            form.PerformLayout();
        }
    }
}
