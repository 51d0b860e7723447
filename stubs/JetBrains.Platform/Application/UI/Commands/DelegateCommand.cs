// Stand-in for the platform's command that runs a delegate, as the buttons of options pages take it.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Commands
{
  public class DelegateCommand
  {
    private readonly Action myExecute;

    public DelegateCommand([NotNull] Action execute) { myExecute = execute; }

    public void Execute(object parameter) => myExecute();
  }
}
