/*
 * Shared base for docked subsystem windows, with helpers that derived forms call on their own
 * grids and navigators. Add and RefreshNavigatorItems drive row entry and navigator state, and
 * LoadColumnWidths and SaveColumnWidths keep each grid's column widths in the main form's ini
 * storage. ProcessErrors is static: it rewrites a database error message into a user-facing one,
 * then shows it in a message box. ShowFormEx opens the window according to the main dock panel's
 * document style.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr.SubSystemForms
{
    public class FormWindow : DockContent
    {
        public string LocalConnectionString;
        public DataSet localDataSet;
        public string TypeOfEditWindow;
        public int IdOfEditWindow;
        public int NppOfEditWindow;

        public FormWindow()
        {
        }

        /// <summary>
        /// Moves focus to the grid's new-row placeholder and starts editing it so the user can type
        /// a record at once. It targets the cell at column index 1, so the grid must have at least
        /// two columns and a new row must exist; BeginEdit(false) leaves the cell's existing text
        /// unselected.
        /// </summary>
        public void Add(DataGridView grid)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[1];
            grid.BeginEdit(false);
        }
        /// <summary>
        /// Syncs navigator buttons to the first selected row. For example, with visible rows 0 to 4
        /// and row 0 selected, First and Previous are disabled and the position shows "1". With
        /// nothing selected, those items keep their previous state, while Add and Delete are
        /// enabled in every case.
        /// </summary>
        public void RefreshNavigatorItems(BindingNavigator navigator, DataGridView grid)
        {
            if (0 < grid.SelectedRows.Count)
            {
                navigator.MoveFirstItem.Enabled = !(grid.SelectedRows[0].Index == grid.Rows.GetFirstRow(DataGridViewElementStates.Visible));
                navigator.MovePreviousItem.Enabled = !(grid.SelectedRows[0].Index == grid.Rows.GetFirstRow(DataGridViewElementStates.Visible));
                navigator.MoveNextItem.Enabled = !(grid.SelectedRows[0].Index == grid.Rows.GetLastRow(DataGridViewElementStates.Visible));
                navigator.MoveLastItem.Enabled = !(grid.SelectedRows[0].Index == grid.Rows.GetLastRow(DataGridViewElementStates.Visible));
                navigator.PositionItem.Enabled = true;
                navigator.PositionItem.Text = (grid.SelectedRows[0].Index + 1).ToString();
                navigator.CountItem.Enabled = true;
                // When user-added rows are allowed, Rows.Count includes the empty new row, which
                // is not a record.
                navigator.CountItem.Text = (grid.NewRowIndex >= 0 ? grid.Rows.Count - 1 : grid.Rows.Count).ToString();
            }
            navigator.AddNewItem.Enabled = true;
            navigator.DeleteItem.Enabled = true;
        }

        /// <summary>
        /// Column captions are substituted first, so the NULL-value rewrite below captures the
        /// already translated caption in its group.
        /// </summary>
        public static void ProcessErrors(Exception e)
        {
            string outputMessage = e.Message;
            if (0 < e.Data.Count)
            {
                Dictionary<string, string> Titul = new Dictionary<string, string>();
                Titul.Add("Name", "Наименование");
                Titul.Add("SysName", "Системное наименование");
                Titul.Add("OrderN", "OrderN");

                Dictionary<string, string> Department = new Dictionary<string, string>();
                Department.Add("Name", "Наименование подразделения");

                Dictionary<string, string> Users = new Dictionary<string, string>();
                Users.Add("IdUsers", "№");
                Users.Add("Login", "Логин");
                Users.Add("Famil", "Фамилия");
                Users.Add("Imja", "Имя");
                Users.Add("Otchestvo", "Отчество");
                Users.Add("Dostup", "Доступ");
                Users.Add("Npp", "Номер по порядку");

                Dictionary<string, string> Columns = null;
                // The "Grid" entry in the exception data chooses which caption table applies; any
                // other value leaves the message's column names untouched.
                switch (e.Data["Grid"].ToString())
                {
                    case "Titul":
                        Columns = Titul;
                        break;
                    case "Department":
                        Columns = Department;
                        break;
                    case "Users":
                        Columns = Users;
                        break;
                }
                if (Columns != null)
                {
                    foreach (KeyValuePair<string, string> kvp in Columns)
                    {
                        // Only text directly after an apostrophe is replaced, so quoted column
                        // names in server messages change but other words do not. For example,
                        // "column 'Name'" becomes "column 'Наименование'", and 'SysName' is not
                        // affected by the Name entry.
                        outputMessage = outputMessage.Replace("'" + kvp.Key.ToString(), "'" + kvp.Value.ToString());
                    }
                }
            }

            // Each pattern is applied with Replace, so text it does not match passes through
            // unchanged. The foreign-key and unique-key patterns match only the specific
            // constraint and table names written into them.
            System.Text.RegularExpressions.Regex reg_cannot_insert_NULL_into_column_table = new System.Text.RegularExpressions.Regex("Cannot insert the value NULL into column '(?<a>.*)', table '(?<b>.*)'; column does not allow nulls. INSERT fails.\r\nThe statement has been terminated.");
            System.Text.RegularExpressions.Regex reg_violation_of_FOREIGN_KEY = new System.Text.RegularExpressions.Regex("DELETE statement conflicted with COLUMN REFERENCE constraint 'FK_UsersHistory_Titul'. The conflict occurred in database 'Slovar', table 'UsersHistory', column 'IdTitul'.\r\nThe statement has been terminated.");
            System.Text.RegularExpressions.Regex reg_violation_of_UNIQUE_KEY = new System.Text.RegularExpressions.Regex("Violation of UNIQUE KEY constraint 'UNIQUE_Titul_OrderN'. Cannot insert duplicate key in object 'Titul'.\r\nThe statement has been terminated.");
            outputMessage = reg_cannot_insert_NULL_into_column_table.Replace(outputMessage, "Значение поля '${a}' не может быть пустым.");
            outputMessage = reg_violation_of_FOREIGN_KEY.Replace(outputMessage, "Невозможно удалить запись, т.к. существуют зависимые от нее записи.");
            outputMessage = reg_violation_of_UNIQUE_KEY.Replace(outputMessage, "В записи присутствует нарушение уникальности значения.");
            MessageBox.Show(outputMessage, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The grid's Tag is used as the ini section and "Width_of_column_" plus the column name as
        /// the key. A stored value of 5 or less is ignored, so the column keeps its designer width.
        /// </summary>
        public void LoadColumnWidths(DataGridView grid)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                int ColumnWidth = MainForm.Instance.GetintParameterFromIni((string)grid.Tag, "Width_of_column_" + grid.Columns[i].Name);
                if (ColumnWidth > 5)
                {
                    grid.Columns[i].Width = ColumnWidth;
                }
            }
        }
            
        /// <summary>
        /// Writes the current width of every column under the same section and key scheme that
        /// LoadColumnWidths reads, so the two methods must stay in step.
        /// </summary>
        public void SaveColumnWidths(DataGridView grid)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
               MainForm.Instance.SetintParameterToIni((string)grid.Tag, "Width_of_column_" + grid.Columns[i].Name, grid.Columns[i].Width);
            }
        }

        /// <summary>
        /// When the dock panel uses the SystemMdi style, the window becomes a classic MDI child of
        /// the main form. Otherwise it is docked into the main form's dock panel.
        /// </summary>
        public void ShowFormEx()
        {
            if (MainForm.Instance.dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                MdiParent = MainForm.Instance;
                Show();
            }
            else
            {
                Show(MainForm.Instance.dockPanel);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FormWindow";
            this.TabText = "Форма для наследования общих методов";
            this.Text = "Форма для наследования общих методов";
            this.ResumeLayout(false);

        }
        #endregion

  
    }
}
