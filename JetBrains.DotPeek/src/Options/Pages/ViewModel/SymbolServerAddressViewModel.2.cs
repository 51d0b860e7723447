/*
 * Data for the symbol server address view: a shared address property and a copy link with its
 * command.
 */
using System;
using System.Windows.Input;
using JetBrains.Application.UI.Commands;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class SymbolServerAddressViewModel : AAutomation
  {
    public SymbolServerAddressViewModel(IProperty<string> symbolServerAddress, string copyLinkText, Action copyAction)
    {
      SymbolServerAddress = symbolServerAddress;
      CopyLinkText = copyLinkText;
      // The caller's action is wrapped in a command so the view can bind the copy link to it.
      CopyLinkCommand = new DelegateCommand(copyAction);
    }

    public IProperty<string> SymbolServerAddress { get; }
    public string CopyLinkText { get; }
    public ICommand CopyLinkCommand { get; }
  }
}
