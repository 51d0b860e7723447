// Stand-in for the platform's project of a solution: known by its id.
using System;

namespace JetBrains.ProjectModel
{
  public interface IProject
  {
    Guid Guid { get; }
  }
}
