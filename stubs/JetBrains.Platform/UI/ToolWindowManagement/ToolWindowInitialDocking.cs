// Stand-in for the platform's first place of a tool window.
namespace JetBrains.UI.ToolWindowManagement
{
  public enum ToolWindowInitialDocking { None, Left, Right, Top, Bottom, Floating, FloatingDocumentTarget, Docked, BottomLeft, TopLeftLeft, SolutionExplorer }
}
