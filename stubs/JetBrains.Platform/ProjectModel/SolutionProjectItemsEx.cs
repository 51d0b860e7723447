// Stand-in for the platform's look-up of a solution's project items by their file location.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Impl;
using JetBrains.Util;

namespace JetBrains.ProjectModel
{
  public static class SolutionProjectItemsEx
  {
    /// <summary>The items at the location; the stand-in's solution holds files only in its misc files project.</summary>
    [NotNull]
    public static IList<IProjectFile> FindProjectItemsByLocation([NotNull] this ISolution solution, [NotNull] FileSystemPath location)
    {
      var files = ((ProjectImpl) solution.MiscFilesProject).Files;
      lock (files)
        return files.TryGetValue(location, out var file) ? new[] { file } : new IProjectFile[0];
    }
  }
}
