/*
 * Pairs the editable port, kept as a string property supplied by the caller, with its caption text
 * so the options page can bind to both. No parsing or range checking of the port happens here.
 */
using JetBrains.Application.UI.Options.OptionViewModel;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class SymbolServerPortViewModel : AAutomation
  {
    // ReSharper disable MemberCanBePrivate.Global
    [NotNull] public IProperty<string> PortString { get; private set; }
    [NotNull] public string PortText { get; private set; }
    // ReSharper restore MemberCanBePrivate.Global

    public SymbolServerPortViewModel([NotNull] IProperty<string> portString, [NotNull] string portText)
    {
      PortString = portString;
      PortText = portText;
    }
  }
}
