// Stand-in for the platform's browser of the results of Go to File shown in Find Results: the occurrences found are the roots of its tree.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Tree;

namespace JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile
{
  public class GotoFileBrowserDescriptor : OccurrenceBrowserDescriptor
  {
    public GotoFileBrowserDescriptor([NotNull] ISolution solution, [NotNull] string kind, [CanBeNull] string pattern, [NotNull] IEnumerable<IOccurrence> occurrences,
      [CanBeNull] Func<IEnumerable<IOccurrence>> restoreFunc, [CanBeNull] IProgressIndicator indicator = null)
      : base(solution, occurrences)
    {
    }
  }
}
