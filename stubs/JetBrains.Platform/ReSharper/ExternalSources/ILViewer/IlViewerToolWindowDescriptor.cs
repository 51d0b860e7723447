// Stand-in for the platform's descriptor of the IL viewer's tool window.
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  [ToolWindowDescriptor(Id = "IlViewer", Text = "IL Viewer", Type = ToolWindowType.Tool, InitialDocking = ToolWindowInitialDocking.Right)]
  public class IlViewerToolWindowDescriptor : ToolWindowDescriptor
  {
  }
}
