// Stand-in for the platform's tool window descriptor: the id, icon and first size and place of a kind of tool window.
using JetBrains.UI.Icons;

namespace JetBrains.UI.ToolWindowManagement
{
  public abstract class ToolWindowDescriptor
  {
    public ToolWindowId Id { get; protected set; }
    public IconId Icon { get; protected set; }
    public int InitialWidth { get; protected set; }
    public int InitialHeight { get; protected set; }
    public ToolWindowInitialDocking InitialDocking { get; protected set; }
  }
}
