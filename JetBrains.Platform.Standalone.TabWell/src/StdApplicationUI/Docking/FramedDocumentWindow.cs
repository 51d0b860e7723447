/*
 * Wraps an Actipro document window as a framed window whose lifetime and frame end together.
 */
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
	public class FramedDocumentWindow : FramedWindowBase
	{
		public FramedDocumentWindow(Lifetime parentLifetime, [NotNull] DocumentWindow documentWindow, [NotNull] WindowFrame frame)
			: base(parentLifetime, documentWindow, frame)
		{
			// Cleanup
			Frame.Disposables.AddAction(() => LifetimeDefinition.Terminate());
			// Disposing the frame terminates the lifetime, and closing the frame disposes it, so
			// either path destroys the docking window through the base class.
			Frame.Closed.Advise(Lifetime, () => Frame.Dispose());

			// Turns off closing this document by a middle click on its tab.
			documentWindow.SetValue(ActiproSoftware.Windows.Controls.Docking.TabbedMdiHost.CanDocumentsCloseOnMiddleClickProperty, false);
		}
	}
}
