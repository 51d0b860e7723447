/*
 * Reuses the go-to-file action and swaps in an assembly browser descriptor, so the same search
 * flow lists assemblies instead of files.
 */
using System;
using System.Collections.Generic;
using JetBrains.ActionManagement;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Search;
using JetBrains.ReSharper.Features.Finding.GoToFile;
namespace JetBrains.DotPeek.GotoAssembly
{
  [ActionHandler]
  public class GotoAssemblyActionHandler : GotoFileAction
  {
    protected override GotoFileBrowserDescriptor CreateGotoFileBrowserDescriptor(ISolution solution, string pattern, IEnumerable<IOccurence> occurences, Func<IEnumerable<IOccurence>> restoreFunc)
    {
      // Passes the solution, pattern, found occurrences and restore callback through unchanged,
      // adding the fixed string "assembly" before the pattern.
      return new GotoAssemblyBrowserDescriptor(solution, "assembly", pattern, occurences, restoreFunc);
    }
  }
}
