// Stand-in for the platform's popup context of the main window: where popups of the main window open.
namespace JetBrains.Application.UI.PopupLayout
{
  public interface IMainWindowPopupWindowContext
  {
    JetBrains.UI.PopupWindowManager.PopupWindowContext Create(JetBrains.DataFlow.Lifetime lifetime);

    /// <summary>Makes the context for each popup that asks.</summary>
    PopupWindowContextSource Source { get; }
  }
}
