// Stand-in for the platform's command that runs a delegate.
using System;
using System.Windows.Input;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Commands
{
  public class DelegateCommand : ICommand
  {
    private readonly Action myExecute;

    public DelegateCommand([NotNull] Action execute) { myExecute = execute; }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => myExecute();

    public event EventHandler CanExecuteChanged { add { } remove { } }
  }
}
