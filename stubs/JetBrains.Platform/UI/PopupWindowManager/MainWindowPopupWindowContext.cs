// Stand-in for the platform's popup window context of the main window: where popups of the main window are placed, and so
// where those of an action are placed when the control it runs from gives no place of its own.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  [ShellComponent]
  public class MainWindowPopupWindowContext : IMainWindowPopupWindowContext
  {
    public MainWindowPopupWindowContext([NotNull] Lifetime lifetime, [NotNull] DataContexts dataContexts)
    {
      dataContexts.RegisterDataRule(lifetime, "MainWindowPopupWindowContext", UIDataConstants.PopupWindowContextSource, context => Source);
    }

    public PopupWindowContext Create(JetBrains.DataFlow.Lifetime lifetime) => new PopupWindowContext();

    public PopupWindowContextSource Source => new PopupWindowContextSource(Create);
  }
}
