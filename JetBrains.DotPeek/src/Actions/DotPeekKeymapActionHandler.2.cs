/*
 * Menu action labelled "Keyboard Shortcuts" that opens a help page. Update always enables it, and
 * Execute resolves HelpSystem from the global shell and shows the keyboard shortcut reference
 * topic.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Help;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Actions
{
  [Action("&Keyboard Shortcuts")]
  public class DotPeekKeymapActionHandler : IExecutableAction
  {
    public bool Update([NotNull] IDataContext context, [NotNull] ActionPresentation presentation, [NotNull] DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute([NotNull] IDataContext context, [NotNull] DelegateExecute nextExecute)
    {
      var helpSystem = JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<HelpSystem>();
      // The topic identifier must match a page the help system knows; it is shown with the
      // standard help kind.
      helpSystem.ShowHelp("Reference__Keyboard_Shortcuts", HelpSystem.HelpKind.Standard);
    }
  }
}
