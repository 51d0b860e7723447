// Stand-in for the platform's prompt that renames a tab of a tabbed tool window.
namespace JetBrains.UI.ToolWindowManagement
{
  public class TabRenamePrompt
  {
  }
}
