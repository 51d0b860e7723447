// Stand-in for the platform's list of the documents open in editors.
namespace JetBrains.DocumentManagers
{
  public interface IRunningDocuments
  {
  }
}
