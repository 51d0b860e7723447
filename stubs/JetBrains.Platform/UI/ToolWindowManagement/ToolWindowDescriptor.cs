// Stand-in for the platform's tool window descriptor: the id, title (its text, else the resource it names), icon, first size and place
// of a kind of tool window, and the automation of its first window's content, read from its attribute.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.UI.Icons;

namespace JetBrains.UI.ToolWindowManagement
{
  public abstract class ToolWindowDescriptor
  {
    protected ToolWindowDescriptor() : this(null) { }

    protected ToolWindowDescriptor(IApplicationHost host)
    {
      var attribute = GetType().GetCustomAttributes(typeof(ToolWindowDescriptorAttribute), false).OfType<ToolWindowDescriptorAttribute>().FirstOrDefault();
      if (attribute == null) return;
      Id = new ToolWindowId(host?.HostProductInfo.ProductTechnicalName, attribute.ProductNeutralId ?? attribute.Id);
      Text = attribute.Text ?? attribute.ResourceType?.GetProperty(attribute.TextResourceName ?? "")?.GetValue(null) as string;
      Icon = (attribute.Icon as System.Type)?.GetField("Id")?.GetValue(null) as IconId;
      InitialWidth = attribute.InitialWidth;
      InitialHeight = attribute.InitialHeight;
      InitialDocking = attribute.InitialDocking;
      FirstInstanceAutomation = attribute.FirstInstanceAutomation;
    }

    public ToolWindowId Id { get; protected set; }
    public string Text { get; protected set; }
    public IconId Icon { get; protected set; }
    public int InitialWidth { get; protected set; }
    public int InitialHeight { get; protected set; }
    public ToolWindowInitialDocking InitialDocking { get; protected set; }
    [CanBeNull] public System.Type FirstInstanceAutomation { get; }
  }
}
