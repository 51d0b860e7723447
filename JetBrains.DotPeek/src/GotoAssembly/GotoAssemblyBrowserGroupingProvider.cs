/*
 * Offers two groupings for the assembly results browser, "None" and "Directory", from one static
 * array that every descriptor receives. The directory grouping keys each
 * ProjectAssemblyFileOccurrence by the directory of its assembly file.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.TreeModels;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;

namespace JetBrains.DotPeek.GotoAssembly
{
  [ShellFeaturePart]
  public class GotoAssemblyBrowserGroupingProvider : GotoFileBrowserGroupingProvider
  {
    private static readonly TreeModelGrouping<IOccurrence>[] ourGroupings =
    {
      new TreeModelGrouping<IOccurrence>("None"),
      new TreeModelGrouping<IOccurrence>("Directory", new AssemblyDirectoryGroupProvider())
    };

    public override ICollection<TreeModelGrouping<IOccurrence>> GetGroupings(TreeModelBrowserDescriptorBase descriptor)
    {
      return ourGroupings;
    }

    private class AssemblyDirectoryGroupProvider : ITreeGroupProvider<IOccurrence>
    {
      public object ExtractGroupObject(IOccurrence item)
      {
        var projectAssemblyFileOccurrence = item as ProjectAssemblyFileOccurrence;
        if (projectAssemblyFileOccurrence != null)
          return projectAssemblyFileOccurrence.AssemblyFile.Location.Directory;
        // Any other occurrence type gets a null group object.
        return null;
      }
    }
  }
}
