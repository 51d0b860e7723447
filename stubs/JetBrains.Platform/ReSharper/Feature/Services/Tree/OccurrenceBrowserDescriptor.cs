// Stand-in for the platform's descriptor of a browser of occurrences (a search's results, as Find Results shows them): the occurrences
// found are the roots of its tree, or the tree is a hierarchy's, presented by the occurrence presenter; a node is navigated to through
// its occurrence, an assembly of a hierarchy to its node in the Assembly Explorer.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.CommonControls;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.ReSharper.Feature.Services.Tree
{
  public class OccurrenceBrowserDescriptor : TreeModelBrowserDescriptor, IOccurrenceBrowserDescriptor
  {
    private readonly TreeModel myModel;
    private readonly OccurrenceBrowserPresenter myPresenter;

    public OccurrenceBrowserDescriptor([NotNull] ISolution solution, [NotNull] IEnumerable<IOccurrence> occurrences)
      : this(solution, new OccurrencesModel(occurrences.ToList()))
    {
    }

    /// <summary>Over a hierarchy's tree: of occurrences, or of assemblies' envoys.</summary>
    public OccurrenceBrowserDescriptor([NotNull] ISolution solution, [NotNull] TreeModel model) : base(solution)
    {
      myModel = model;
      myPresenter = new OccurrenceBrowserPresenter(solution);
    }

    public override TreeModel Model => myModel;

    public override StructuredPresenter<TreeModelNode, IPresentableItem> Presenter => myPresenter;

    public override bool Navigate(TreeModelNode node, PopupWindowContextSource windowContext, bool transferFocus)
      => node?.DataValue is IOccurrence occurrence ? occurrence.Navigate(mySolution, windowContext, transferFocus)
        : (node?.DataValue as ProjectModelElementEnvoy)?.GetValidProjectElement() is IAssembly assembly
          && AssemblyExplorerNavigationExtensions.NavigateToAssemblyExplorer(assembly, windowContext, transferFocus);

    private class OccurrencesModel : TreeDemandModel
    {
      private readonly IList<IOccurrence> myOccurrences;

      public OccurrencesModel(IList<IOccurrence> occurrences) { myOccurrences = occurrences; }

      protected override bool HasChildren(TreeModelNode modelNode) => modelNode == null;

      protected override IEnumerable GetChildren(TreeModelNode modelNode) => modelNode == null ? (IEnumerable) myOccurrences : new IOccurrence[0];
    }
  }
}
