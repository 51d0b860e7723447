// Stand-in for the platform's "Go to File Member" action: offered where the context holds a file of the solution (the editor's);
// the types and members declared in it that the shell's file member goto providers match.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Languages.CSharp.Navigation;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Go to File Member")]
  public class GotoFileMemberAction : GotoOccurrencesActionBase<ExternalSourcesFileMemberProvider>
  {
    public GotoFileMemberAction([NotNull] IEnumerable<ExternalSourcesFileMemberProvider> providers, [NotNull] IEnumerable<IOccurrencePresenter> presenters)
      : base("Enter member name:", providers, presenters) { }

    public override bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => base.Update(context, presentation, nextUpdate) && context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) is IProjectFile;

    protected override INavigationScope GetScope(IDataContext context)
      => new FileNavigationScope(context.GetData(ProjectModelDataConstants.SOLUTION), ((IProjectFile) context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT)).Location);
  }
}
