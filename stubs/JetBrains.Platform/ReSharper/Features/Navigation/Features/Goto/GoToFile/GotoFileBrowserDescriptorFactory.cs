// Stand-in for the platform's maker of the Go to File results browser; a product gives its own.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;

namespace JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile
{
  public abstract class GotoFileBrowserDescriptorFactory
  {
    [NotNull]
    public abstract GotoFileBrowserDescriptor CreateGotoFileBrowserDescriptor([NotNull] ISolution solution, [CanBeNull] string pattern,
      [NotNull] IEnumerable<IOccurrence> occurrences, [CanBeNull] Func<IEnumerable<IOccurrence>> restoreFunc);
  }
}
