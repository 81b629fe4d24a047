/*
 * A read-only list dialog; Close is both Accept and Cancel button, so Enter and Escape both shut
 * it.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor.Windows
{
    /// <summary>
    /// Lists the properties of a photo, one "Name = Value" row each, in two columns.
    /// </summary>
    public class PropertiesForm : Form
    {
        public ListView listView_Properties;
        private ColumnHeader columnHeader_Name;
        private ColumnHeader columnHeader_Value;
        private Button button_Close;

        public PropertiesForm(string photoName, ArrayList rows)
        {
            InitializeComponent();
            this.Text = "Properties - " + photoName;
            // Every element of rows must be a string, or the foreach cast throws
            // InvalidCastException.
            foreach (string row in rows)
            {
                // Splitting at the first " = ": "Size = 10 = 20" gives "Size" and "10 = 20"; a row
                // without it fills only the Name column.
                int i = row.IndexOf(" = ");
                listView_Properties.Items.Add(new ListViewItem(i < 0 ? new string[] { row, "" } : new string[] { row.Substring(0, i), row.Substring(i + 3) }));
            }
        }

        private void InitializeComponent()
        {
            this.listView_Properties = new ListView();
            this.columnHeader_Name = new ColumnHeader();
            this.columnHeader_Value = new ColumnHeader();
            this.button_Close = new Button();
            this.SuspendLayout();
            // 
            // listView_Properties
            // 
            this.listView_Properties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView_Properties.Columns.AddRange(new ColumnHeader[] { this.columnHeader_Name, this.columnHeader_Value });
            this.listView_Properties.FullRowSelect = true;
            this.listView_Properties.Location = new Point(12, 12);
            this.listView_Properties.Name = "listView_Properties";
            this.listView_Properties.Size = new Size(456, 366);
            this.listView_Properties.TabIndex = 0;
            this.listView_Properties.View = View.Details;
            // 
            // columnHeader_Name
            // 
            this.columnHeader_Name.Text = "Name";
            this.columnHeader_Name.Width = 150;
            // 
            // columnHeader_Value
            // 
            this.columnHeader_Value.Text = "Value";
            this.columnHeader_Value.Width = 280;
            // 
            // button_Close
            // 
            this.button_Close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_Close.DialogResult = DialogResult.Cancel;
            this.button_Close.Location = new Point(393, 388);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new Size(75, 25);
            this.button_Close.TabIndex = 1;
            this.button_Close.Text = "Close";
            // 
            // PropertiesForm
            // 
            this.AcceptButton = this.button_Close;
            this.CancelButton = this.button_Close;
            this.ClientSize = new Size(480, 425);
            this.Controls.Add(this.listView_Properties);
            this.Controls.Add(this.button_Close);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertiesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
