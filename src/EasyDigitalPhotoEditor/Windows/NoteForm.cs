/*
 * A resizable multiline note editor whose caption names the photo; Escape or Cancel ends it with
 * Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor.Windows
{
    /// <summary>
    /// Edits the note of a photo; NoteText holds the text when the dialog ends with OK.
    /// </summary>
    public class NoteForm : Form
    {
        public TextBox textBox_Note;
        private Button button_OK;
        private Button button_Cancel;

        public NoteForm(string photoName, string note)
        {
            // InitializeComponent runs first because it creates the box that receives the note.
            InitializeComponent();
            this.Text = "Note - " + photoName;
            this.textBox_Note.Text = note;
        }

        public string NoteText
        {
            get { return textBox_Note.Text; }
        }

        private void InitializeComponent()
        {
            this.textBox_Note = new TextBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // textBox_Note
            // 
            this.textBox_Note.AcceptsReturn = true;
            this.textBox_Note.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Note.Location = new Point(12, 12);
            this.textBox_Note.Multiline = true;
            this.textBox_Note.Name = "textBox_Note";
            this.textBox_Note.ScrollBars = ScrollBars.Vertical;
            this.textBox_Note.Size = new Size(376, 150);
            this.textBox_Note.TabIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new Point(232, 172);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 25);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(313, 172);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 25);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            // 
            // NoteForm
            // 
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(400, 209);
            this.Controls.Add(this.textBox_Note);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(250, 150);
            this.Name = "NoteForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
