/*
 * Describes the results browser for a go-to-assembly search. Every constructor argument is passed
 * unchanged to the go-to-file descriptor, and an assembly-specific presenter is swapped in, so
 * results are drawn as assembly files.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.Application.UI.Controls.TreeView;
using JetBrains.Application.UI.Controls.Utils;
using JetBrains.Application.UI.TreeModels;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.Util;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;

namespace JetBrains.DotPeek.GotoAssembly
{
  public class GotoAssemblyBrowserDescriptor : GotoFileBrowserDescriptor
  {
    private readonly OccurrenceBrowserPresenter myPresenter;

    public GotoAssemblyBrowserDescriptor(ISolution solution, string kind, string pattern, [NotNull] IEnumerable<IOccurrence> occurrences, Func<IEnumerable<IOccurrence>> restoreFunc, IProgressIndicator indicator = null) : base(solution, kind, pattern, occurrences, restoreFunc, indicator)
    {
      // The presenter is built once per descriptor, with occurrence counts shown.
      myPresenter = new AssemblyFileOccurrenceBrowserPresenter(solution) { ShowOccurrenceCount = true };
    }

    /// <summary>
    /// Returns the same instance on every access, so settings made on it persist.
    /// </summary>
    public override StructuredPresenter<TreeModelNode, IPresentableItem> Presenter => myPresenter;
  }
}
