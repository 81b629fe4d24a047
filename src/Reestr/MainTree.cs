/*
 * Shows a fixed, fully expanded tree of subsystems. Selecting or clicking a node parses its Tag
 * string into a SubSystems value and asks MainForm.Instance to open that form.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Reestr
{
    /// <summary>
    /// Окно (Tool Window) выбора подсистемы
    /// </summary>
    public partial class MainTree : ToolWindow
    {
        public MainTree()
        {
            InitializeComponent();
            // Expanded here so every child under the single root is visible from the start.
            this.treeView1.ExpandAll();
        }

        private void treeView1_Click(object sender, EventArgs e)
        {
            // A click before any node is selected has no node to open.
            if (treeView1.SelectedNode == null)
                return;
            // Enum.Parse is case-sensitive here and throws if a Tag, the root's included, names no
            // SubSystems member.
            string NodeTag = (string)treeView1.SelectedNode.Tag;
            MainForm.Instance.ShowForm((Reestr.SubSystems)Enum.Parse(typeof(SubSystems), NodeTag));            
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {            
            string NodeTag = (string)treeView1.SelectedNode.Tag;
            MainForm.Instance.ShowForm((Reestr.SubSystems)Enum.Parse(typeof(SubSystems), NodeTag));            
        }
    }
}
