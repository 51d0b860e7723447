// Stand-in for the platform's options of tabbed tool windows.
using JetBrains.Application;

namespace JetBrains.UI.ToolWindowManagement
{
  [ShellComponent]
  public class TabbedToolWindowOptions
  {
  }
}
