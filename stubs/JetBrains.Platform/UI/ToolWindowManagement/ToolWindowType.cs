// Stand-in for the platform's kind of tool window.
namespace JetBrains.UI.ToolWindowManagement
{
  public enum ToolWindowType { Normal, Tool, Document, FullLanguageAgnostic, MultiInstanceToolWindow }
}
