/*
 * Makes the go-to-file browser factory create the assembly-specific descriptor. The solution,
 * pattern, occurrences and restore callback pass through unchanged, and the kind string is fixed
 * to "assembly". The descriptor, not this factory, decides how the occurrences are presented.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;

namespace JetBrains.DotPeek.GotoAssembly
{
  [ShellComponent]
  public class GotoAssemblyBrowserDescriptorFactory : GotoFileBrowserDescriptorFactory
  {
    [NotNull]
    public override GotoFileBrowserDescriptor CreateGotoFileBrowserDescriptor(
      [NotNull] ISolution solution,
      string pattern,
      IEnumerable<JetBrains.ReSharper.Feature.Services.Occurrences.IOccurrence> occurrences,
      Func<IEnumerable<JetBrains.ReSharper.Feature.Services.Occurrences.IOccurrence>> restoreFunc)
    {
      return new GotoAssemblyBrowserDescriptor(solution, "assembly", pattern, occurrences, restoreFunc);
    }
  }
}
