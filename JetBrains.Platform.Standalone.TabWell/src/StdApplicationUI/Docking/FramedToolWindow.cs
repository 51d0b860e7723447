/*
 * Wraps an Actipro tool window as a framed window; all behavior comes from FramedWindowBase, with
 * nothing added.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.UI.WindowManagement;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
	public class FramedToolWindow : FramedWindowBase
	{
		public FramedToolWindow(Lifetime parentLifetime, [NotNull] ToolWindow toolWindow, [NotNull] WindowFrame frame)
			: base(parentLifetime, toolWindow, frame)
		{
			// Intentional blank body.
		}
	}
}
