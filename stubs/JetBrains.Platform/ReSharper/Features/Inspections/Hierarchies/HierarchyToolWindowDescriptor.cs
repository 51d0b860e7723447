// Stand-in for the platform's descriptor of the hierarchy browser's tool window.
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies
{
  [ToolWindowDescriptor(Id = "Hierarchy", Text = "Hierarchy", Type = ToolWindowType.Tool, InitialDocking = ToolWindowInitialDocking.Bottom)]
  public class HierarchyToolWindowDescriptor : ToolWindowDescriptor
  {
  }
}
