/*
 * Code-behind for the symbol server address view; the constructor only loads the XAML-defined
 * content.
 */
using JetBrains.Application.UI.Automation;
using JetBrains.DotPeek.Options.Pages.ViewModel;

namespace JetBrains.DotPeek.Options.Pages.View
{
  [ViewAttribute(ViewKind.ALL)]
  public partial class SymbolServerAddressView : IView<SymbolServerAddressViewModel>
  {
    public SymbolServerAddressView()
    {
      InitializeComponent();
    }
  }
}
