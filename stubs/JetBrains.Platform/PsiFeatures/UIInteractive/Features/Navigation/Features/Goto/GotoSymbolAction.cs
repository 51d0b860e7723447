// Stand-in for the platform's "Go to Symbol" action: the symbols of the solution's scope that the shell's symbol goto providers match.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Go to Symbol")]
  public class GotoSymbolAction : GotoOccurrencesActionBase<ClrGotoSymbolProvider>
  {
    public GotoSymbolAction([NotNull] IEnumerable<ClrGotoSymbolProvider> providers, [NotNull] IEnumerable<IOccurrencePresenter> presenters)
      : base("Enter symbol name:", providers, presenters) { }
  }
}
