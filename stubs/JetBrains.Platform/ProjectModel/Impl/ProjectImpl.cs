// Stand-in for the platform's project: its files, by location.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Impl
{
  public class ProjectImpl : IProject
  {
    internal readonly Dictionary<FileSystemPath, IProjectFile> Files = new Dictionary<FileSystemPath, IProjectFile>();

    public ProjectImpl([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }

    public override string ToString() => "Project " + Name;
  }
}
