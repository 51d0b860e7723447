// Stand-in for the platform's project of a solution: it holds project files, and is known by its id.
using System;

namespace JetBrains.ProjectModel
{
  public interface IProject : IProjectModelElement
  {
    Guid Guid { get; }
  }
}
