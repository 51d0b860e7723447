/*
 * Registers the Assembly Explorer tool window, docked left at an initial width of 300. Also
 * registers a handler that shows the window through the generic tool window activation handler.
 */
using JetBrains.ActionManagement;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [ToolWindowDescriptor(Id = "AssemblyExplorer",
                        Text = "Assembly Explorer",
                        Guid = "5FDD240D-4DD1-40BC-89D0-00522518B4EE",
                        Icon = "AssemblyExplorerToolWindow.bmp",
                        Type = ToolWindowType.Normal,
                        InitialWidth = 300,
                        InitialDocking = ToolWindowInitialDocking.Left)]
  public class AssemblyExplorerToolWindowDescriptor : ToolWindowDescriptor
  {
  }

  /// <summary>
  /// All behaviour comes from the base class; the type argument picks the window.
  /// </summary>
  [ActionHandler]
  public class ShowAssemblyExplorerActionHandler : ActivateToolWindowActionHandler<AssemblyExplorerToolWindowDescriptor>
  {
  }
}
