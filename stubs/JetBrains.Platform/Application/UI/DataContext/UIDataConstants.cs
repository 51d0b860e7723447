// Stand-in for the platform's data constants of the UI.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;

namespace JetBrains.Application.UI.DataContext
{
  public static class UIDataConstants
  {
    public static readonly DataConstant<PopupWindowContextSource> PopupWindowContextSource = new DataConstant<PopupWindowContextSource>("PopupWindowContextSource");
  }
}
