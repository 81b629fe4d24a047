using WeifenLuo.WinFormsUI.Docking;

namespace Reestr
{
	/// <summary>
	/// Base of the program's tool windows (MainTree): a dock window.
	/// </summary>
	public class ToolWindow : DockContent
	{
	}
}
