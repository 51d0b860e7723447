// Stand-in for the platform's mark of a service that serves one kind of project file.
using System;

namespace JetBrains.ProjectModel
{
  [AttributeUsage(AttributeTargets.Class)]
  public class ProjectFileTypeAttribute : Attribute
  {
    public ProjectFileTypeAttribute(Type projectFileType) { ProjectFileType = projectFileType; }

    public Type ProjectFileType { get; }
  }
}
