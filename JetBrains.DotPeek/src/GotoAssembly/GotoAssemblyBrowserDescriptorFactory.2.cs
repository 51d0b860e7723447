/*
 * Creates browser descriptors for go-to-file results, producing the assembly variant labelled with
 * a localized target kind.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;

namespace JetBrains.DotPeek.GotoAssembly
{
  [ShellComponent(Instantiation.DemandAnyThreadUnsafe)]
  public class GotoAssemblyBrowserDescriptorFactory : GotoFileBrowserDescriptorFactory
  {
    public override GotoFileBrowserDescriptor CreateGotoFileBrowserDescriptor(ISolution solution, string pattern, IEnumerable<IOccurrence> occurrences, Func<IEnumerable<IOccurrence>> restoreFunc)
    {
      // The optional progress indicator is left at its null default.
      return new GotoAssemblyBrowserDescriptor(solution, Strings.Assembly_GotoTargetText, pattern, occurrences, restoreFunc);
    }
  }
}
