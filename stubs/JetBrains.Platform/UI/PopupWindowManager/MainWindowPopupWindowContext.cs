// Stand-in for the platform's popup window context of the main window: where popups of the main window are placed.
using JetBrains.Application;
using JetBrains.Application.UI.PopupLayout;

namespace JetBrains.UI.PopupWindowManager
{
  [ShellComponent]
  public class MainWindowPopupWindowContext : IMainWindowPopupWindowContext
  {
    public PopupWindowContext Create(JetBrains.DataFlow.Lifetime lifetime) => new PopupWindowContext();

    public PopupWindowContextSource Source => new PopupWindowContextSource(Create);
  }
}
