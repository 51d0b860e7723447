using System.Windows;
using System.Windows.Input;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Standalone.Shell.ActionManagement
{
  /// <summary>
  /// Runs a WPF routed command on the element that a subclass takes from the data context. The
  /// action is available while the command can execute on that element; with hideIfDisabled it is
  /// also hidden when not.
  /// </summary>
  public abstract class RoutedCommandActionHandler : IExecutableAction
  {
    private readonly RoutedCommand myCommand;
    private readonly bool myHideIfDisabled;

    protected RoutedCommandActionHandler(RoutedCommand command, bool hideIfDisabled)
    {
      myCommand = command;
      myHideIfDisabled = hideIfDisabled;
    }

    /// <summary>
    /// The element the command is routed to, or null when the command has no target here.
    /// </summary>
    protected abstract UIElement GetRoutedElement(IDataContext context);

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var element = GetRoutedElement(context);
      var available = element != null && myCommand.CanExecute(null, element);
      if (myHideIfDisabled)
        presentation.Visible = available;
      return available;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var element = GetRoutedElement(context);
      if (element != null)
        myCommand.Execute(null, element);
    }
  }
}
