// Stand-in for the platform's item of a "close all" list: a tab that may be closed.
namespace JetBrains.UI.ActionSystem.Actions.CloseAll
{
  public interface ICloseAllItem
  {
    string Title { get; }
    bool CanClose { get; }
    bool QueryClose { get; }
    bool IsCurrentItem { get; }
    bool IsPinned { get; }
  }
}
