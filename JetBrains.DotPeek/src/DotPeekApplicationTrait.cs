using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Standalone;

namespace JetBrains.DotPeek
{
  /// <summary>
  /// The rows of the program's main window: the main menu and the toolbar groups of <c>Actions/</c>
  /// (<c>DotPeekMainMenuActionGroup</c>, <c>ToolbarActionGroup</c>), each while it is registered; a null id leaves the row out.
  /// </summary>
  [ShellComponent]
  public class DotPeekApplicationTrait : IStandaloneApplicationTrait
  {
    private readonly IActionManager myActionManager;

    public DotPeekApplicationTrait(IActionManager actionManager)
    {
      myActionManager = actionManager;
    }

    public string MainMenuActionID => myActionManager.Defs.TryGetActionDefById("DotPeekMainMenuActionGroup")?.ActionId;

    public string MainToolbarActionID => myActionManager.Defs.TryGetActionDefById("ToolbarActionGroup")?.ActionId;
  }
}
