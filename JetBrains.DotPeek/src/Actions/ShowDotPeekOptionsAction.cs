/*
 * Declares the options action with its icon and Control+Alt+S under both keymaps; opening the
 * options comes from ShowOptionsActionBase.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Options.Actions;
using JetBrains.Application.UI.Options.Options.ThemedIcons;

namespace JetBrains.DotPeek.Actions
{
  [Action("&Options…", Icon = typeof(OptionsThemedIcons.Options), VsShortcuts = new[] {"Control+Alt+S"}, IdeaShortcuts = new[] {"Control+Alt+S"})]
  public class ShowDotPeekOptionsAction : ShowOptionsActionBase
  {
  }
}
