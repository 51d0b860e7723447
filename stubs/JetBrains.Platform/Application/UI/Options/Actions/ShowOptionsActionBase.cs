// Stand-in for the platform's base of the action that opens the options dialog: where WPF loads, the dialog's window over the shell's
// option pages; where it does not, nothing is shown.
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Options.OptionsDialog;

namespace JetBrains.Application.UI.Options.Actions
{
  public abstract class ShowOptionsActionBase : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => true;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      if (WpfHost.Loads) OptionsDialogWindow.Show(new OptionsDialogModel(ReSharper.Resources.Shell.Shell.Instance.Components));
    }
  }
}
