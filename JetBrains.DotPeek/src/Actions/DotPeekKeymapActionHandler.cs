/*
 * Opens the local help topic on keyboard shortcuts through the shell's help system; the action is
 * always enabled.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.Help;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.Actions
{
  [Action("&Keyboard Shortcuts")]
  public class DotPeekKeymapActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    /// <summary>
    /// The help system is taken from the shell instance and not from the data context, so this
    /// needs no open solution.
    /// </summary>
    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var helpSystem = Shell.Instance.GetComponent<HelpSystem>();
      helpSystem.ShowHelp("Reference__Keyboard_Shortcuts", HelpSystem.HelpKind.Local);
    }
  }
}
