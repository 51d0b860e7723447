// Stand-in for the platform's project: its files, by location, and its id.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Impl
{
  public class ProjectImpl : IProject
  {
    internal readonly Dictionary<FileSystemPath, IProjectFile> Files = new Dictionary<FileSystemPath, IProjectFile>();

    public ProjectImpl([NotNull] string name, System.Guid guid)
    {
      Name = name;
      Guid = guid;
    }

    [NotNull] public string Name { get; }

    public System.Guid Guid { get; }

    public override string ToString() => "Project " + Name;
  }
}
