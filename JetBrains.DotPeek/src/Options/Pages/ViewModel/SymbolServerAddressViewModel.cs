/*
 * Backs the symbol server address row of the options page. It holds a live string property for the
 * address that the caller owns, a caption for the copy link, and a command that runs the caller's
 * copy action. The view model adds no logic of its own, and nothing here changes the address.
 */
using System;
using System.Windows.Input;
using JetBrains.Annotations;
using JetBrains.Application.UI.Commands;
using JetBrains.Application.UI.Options.OptionViewModel;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class SymbolServerAddressViewModel : AAutomation
  {
    // ReSharper disable MemberCanBePrivate.Global
    [NotNull] public IProperty<string> SymbolServerAddress { get; private set; }
    [NotNull] public string CopyLinkText { get; private set; }
    // ReSharper restore MemberCanBePrivate.Global
    [NotNull] public ICommand CopyLinkCommand { get; private set; }

    /// <summary>
    /// The three arguments are stored as given; the property stays shared with the caller, so edits
    /// made through the page reach the caller's property directly.
    /// </summary>
    public SymbolServerAddressViewModel([NotNull] IProperty<string> symbolServerAddress, [NotNull] string copyLinkText, [NotNull] Action copyAction)
    {
      SymbolServerAddress = symbolServerAddress;
      CopyLinkText = copyLinkText;
      
      CopyLinkCommand = new DelegateCommand(copyAction);
    }
  }
}
