// Stand-in for the platform's "Go to File" action: what the shell's file goto providers match, in the popup that the solution's
// Go to File set-up initializes.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Controls.GotoByName;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ModelInitializers;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Go to File")]
  public class GotoFileAction : GotoOccurrencesActionBase<GotoFileProvider>
  {
    public GotoFileAction([NotNull] IEnumerable<GotoFileProvider> providers, [NotNull] IEnumerable<IOccurrencePresenter> presenters)
      : base("Enter file name:", providers, presenters) { }

    protected override void InitModel(ISolution solution, Lifetime lifetime, GotoByNameModel model)
      => solution.TryGetComponent<GotoFileModelInitializer>()?.InitModel(lifetime, model);
  }
}
