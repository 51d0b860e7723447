/*
 * Reads the Win32 resource directory of an assembly file by parsing the PE file at its location.
 */
using System;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils.PE;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Metadata.Utils;

namespace JetBrains.DotPeek.AssemblyExplorer.Content
{
  public static partial class AssemblyResourcesUtil
  {
    /// <summary>
    /// Returns null when the PE file has no resource directory, an empty array when opening or
    /// parsing fails, and otherwise the root's entries; callers must handle both null and empty.
    /// </summary>
    public static ResourceDirectoryEntry[] GetWin32Resources(IAssemblyFile assemblyFile)
    {
      var fileSystemPath = assemblyFile.Location;
      try
      {
        using (var stream = fileSystemPath.OpenFileForReading())
        {
          var peFile = new PEFile(new StreamBinaryReader(stream));
          var resourceDirectory = peFile.GetResources();
          if (resourceDirectory == null)
            return null;

          return GetWin32DirectoryChildren(resourceDirectory.Root);
        }
      }
      catch (Exception ex)
      {
        Logger.LogMessage("Error while reading dll file " + fileSystemPath.FullPath);
        Logger.LogExceptionSilently(ex);
        return EmptyArray<ResourceDirectoryEntry>.Instance;
      }
    }

    /// <summary>
    /// Returns only the given directory's own entries array, with no walk into nested directories.
    /// </summary>
    public static ResourceDirectoryEntry[] GetWin32DirectoryChildren(ResourceDirectory root)
    {
      return root.Entries;
    }
  }
}
