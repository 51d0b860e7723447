/*
 * Offers two groupings for go-to-assembly results: none, or by directory. The list is one static
 * array shared by every descriptor, and the directory grouping asks a nested provider for each
 * occurrence's group key.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.TreeModels;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Tree;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToFile;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class GotoAssemblyBrowserGroupingProvider : GotoFileBrowserGroupingProvider
  {
    private static readonly TreeModelGrouping<IOccurrence>[] ourGroupings =
    {
      new TreeModelGrouping<IOccurrence>("None"),
      new TreeModelGrouping<IOccurrence>("Directory",
        new AssemblyDirectoryGroupProvider())
    };
    

    /// <summary>
    /// The descriptor argument is ignored; the same shared array is returned each time.
    /// </summary>
    public override ICollection<TreeModelGrouping<IOccurrence>> GetGroupings(TreeModelBrowserDescriptorBase descriptor)
    {
      return ourGroupings;
    }

    private class AssemblyDirectoryGroupProvider : ITreeGroupProvider<IOccurrence>
    {
      public object ExtractGroupObject(IOccurrence item)
      {
        // Anything other than an assembly-file occurrence falls through to return null.
        var occurrence = item as ProjectAssemblyFileOccurrence;
        if (occurrence != null)
        {
          // The null-conditional covers a missing location. The key is the directory of the
          // container's physical path, so assemblies in the same folder share a group.
          VirtualFileSystemPath containerPath = occurrence.AssemblyFile.Location?.ContainerPhysicalPath;
          if (containerPath != null)
            return containerPath.Directory;
        }
        return null;
      }
    }
  }
}
