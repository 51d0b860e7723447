// Stand-in for the platform's action definition: an action class known to the action manager.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  public interface IActionDefWithId
  {
    /// <summary>The class name without its "ActionHandler" or "Action" ending.</summary>
    [NotNull] string ActionId { get; }

    [NotNull] string Text { get; }
  }
}
