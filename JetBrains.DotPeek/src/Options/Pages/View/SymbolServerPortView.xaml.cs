/*
 * Code-behind for the WPF view registered for SymbolServerPortViewModel; it only loads its markup.
 */
using JetBrains.Application.UI.Automation;
using JetBrains.DotPeek.Options.Pages.ViewModel;

namespace JetBrains.DotPeek.Options.Pages.View
{
  [View(ViewKind.Default)]
  public partial class SymbolServerPortView : IView<SymbolServerPortViewModel>
  {
    public SymbolServerPortView()
    {
      InitializeComponent();
    }
  }
}
