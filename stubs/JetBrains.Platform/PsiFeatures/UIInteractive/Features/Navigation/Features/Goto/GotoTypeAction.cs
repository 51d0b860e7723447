// Stand-in for the platform's "Go to Type" action: the types of the solution's scope that the shell's type goto providers match.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Go to Type")]
  public class GotoTypeAction : GotoOccurrencesActionBase<ClrGotoTypeProvider>
  {
    public GotoTypeAction([NotNull] IEnumerable<ClrGotoTypeProvider> providers, [NotNull] IEnumerable<IOccurrencePresenter> presenters)
      : base("Enter type name:", providers, presenters) { }
  }
}
