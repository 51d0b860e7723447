// Stand-in for the platform's list of the documents open in editors (the stand-in keeps none).
namespace JetBrains.DocumentManagers
{
  [ProjectModel.SolutionComponent]
  public class RunningDocuments : IRunningDocuments
  {
  }
}
