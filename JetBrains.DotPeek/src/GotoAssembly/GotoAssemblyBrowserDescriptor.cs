/*
 * Builds the go-to-assembly results browser on top of the go-to-file descriptor. The base receives
 * every argument unchanged, and this class substitutes its own presenter so assembly occurrences
 * are drawn by AssemblyFileOccurrenceBrowserPresenter.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.UI.TreeView;
using JetBrains.CommonControls;
using JetBrains.TreeModels;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;

namespace JetBrains.DotPeek.GotoAssembly
{
  public class GotoAssemblyBrowserDescriptor : GotoFileBrowserDescriptor
  {
    private readonly OccurrenceBrowserPresenter myPresenter;

    public GotoAssemblyBrowserDescriptor(ISolution solution, string kind, string pattern,
      [NotNull] IEnumerable<IOccurrence> occurrences, Func<IEnumerable<IOccurrence>> restoreFunc,
      IProgressIndicator indicator = null)
      : base(solution, kind, pattern, occurrences, restoreFunc, indicator)
    {
      myPresenter = new AssemblyFileOccurrenceBrowserPresenter(solution);
      // Occurrence counts are switched on for this presenter. It is created once per descriptor,
      // and every read of Presenter returns that same instance.
      myPresenter.ShowOccurrenceCount = true;
    }

    public override StructuredPresenter<TreeModelNode, IPresentableItem> Presenter
    {
      get { return myPresenter; }
    }
  }
}
