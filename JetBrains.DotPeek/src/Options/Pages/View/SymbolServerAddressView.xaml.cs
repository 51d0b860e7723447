/*
 * Code-behind for the WPF view registered for SymbolServerAddressViewModel; it only loads its
 * markup.
 */
using JetBrains.Application.UI.Automation;
using JetBrains.DotPeek.Options.Pages.ViewModel;

namespace JetBrains.DotPeek.Options.Pages.View
{
  [View(ViewKind.Default)]
  public partial class SymbolServerAddressView : IView<SymbolServerAddressViewModel>
  {
    public SymbolServerAddressView()
    {
      InitializeComponent();
    }
  }
}
