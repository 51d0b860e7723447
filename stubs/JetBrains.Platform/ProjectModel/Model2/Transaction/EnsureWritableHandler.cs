// Stand-in for the platform's handler that makes read-only files writable before they are changed; the stand-in changes no file.
namespace JetBrains.ProjectModel.Model2.Transaction
{
  [SolutionComponent]
  public class EnsureWritableHandler : IEnsureWritableHandler
  {
  }
}
