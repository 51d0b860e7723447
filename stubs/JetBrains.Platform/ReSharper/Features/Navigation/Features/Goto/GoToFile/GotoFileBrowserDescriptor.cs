// Stand-in for the platform's browser of the results of Go to File shown in Find Results: the occurrences found are the roots of its tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.CommonControls;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile
{
  public class GotoFileBrowserDescriptor : TreeModelBrowserDescriptor, IOccurrenceBrowserDescriptor
  {
    private readonly OccurrencesModel myModel;
    private readonly OccurrenceBrowserPresenter myPresenter;

    public GotoFileBrowserDescriptor([NotNull] ISolution solution, [NotNull] string kind, [CanBeNull] string pattern, [NotNull] IEnumerable<IOccurrence> occurrences,
      [CanBeNull] Func<IEnumerable<IOccurrence>> restoreFunc, [CanBeNull] IProgressIndicator indicator = null)
      : base(solution)
    {
      myModel = new OccurrencesModel(occurrences.ToList());
      myPresenter = new OccurrenceBrowserPresenter(solution);
    }

    public override TreeModel Model => myModel;

    public override StructuredPresenter<TreeModelNode, IPresentableItem> Presenter => myPresenter;

    private class OccurrencesModel : TreeDemandModel
    {
      private readonly IList<IOccurrence> myOccurrences;

      public OccurrencesModel(IList<IOccurrence> occurrences) { myOccurrences = occurrences; }

      protected override bool HasChildren(TreeModelNode modelNode) => modelNode == null;

      protected override IEnumerable GetChildren(TreeModelNode modelNode) => modelNode == null ? (IEnumerable) myOccurrences : new IOccurrence[0];
    }
  }
}
