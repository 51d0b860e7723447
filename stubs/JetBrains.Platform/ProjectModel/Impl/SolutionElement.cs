// Stand-in for the platform's solution element: the fixed id of the project that holds the files outside any project.
using System;

namespace JetBrains.ProjectModel.Impl
{
  public static class SolutionElement
  {
    public static readonly Guid MiscellaneousFilesProjectGuid = new Guid("{66A2671D-8FB5-11D2-AA7E-00C04F688DDE}");
  }
}
