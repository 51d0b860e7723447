/*
 * Code-behind for the WPF view registered for SymbolServerTutorialLinkViewModel; it only loads its
 * markup.
 */
using JetBrains.Application.UI.Automation;
using JetBrains.DotPeek.Options.Pages.ViewModel;

namespace JetBrains.DotPeek.Options.Pages.View
{
  [View(ViewKind.Default)]
  public partial class SymbolServerTutorialLinkView : IView<SymbolServerTutorialLinkViewModel>
  {
    public SymbolServerTutorialLinkView()
    {
      InitializeComponent();
    }
  }
}
