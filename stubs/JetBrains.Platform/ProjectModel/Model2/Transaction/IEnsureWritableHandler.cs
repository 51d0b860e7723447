// Stand-in for the platform's handler that makes read-only files writable before they are changed.
namespace JetBrains.ProjectModel.Model2.Transaction
{
  public interface IEnsureWritableHandler
  {
  }
}
