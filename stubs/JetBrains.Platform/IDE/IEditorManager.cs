// Stand-in for the platform's editor manager: opens project files in editor tabs.
namespace JetBrains.IDE
{
  public interface IEditorManager
  {
  }
}
