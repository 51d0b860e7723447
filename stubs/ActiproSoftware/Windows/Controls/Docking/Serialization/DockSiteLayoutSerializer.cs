// Stand-in for Actipro's dock-site layout serializer: writes the tool windows of a dock site as the layout XML, and reads their open state back.
using System.Linq;
using System.Xml.Linq;

namespace ActiproSoftware.Windows.Controls.Docking.Serialization
{
  public class DockSiteLayoutSerializer
  {
    public DockSiteSerializationBehavior SerializationBehavior { get; set; }
    public DockingWindowDeserializationBehavior ToolWindowDeserializationBehavior { get; set; }
    public DockingWindowDeserializationBehavior DocumentWindowDeserializationBehavior { get; set; }

    public string SaveToString(DockSite dockSite)
      => new XElement("DockSiteLayout", new XElement("ToolWindows",
        dockSite.ToolWindows.Select(w => new XElement("ToolWindow", new XAttribute("Name", w.Name ?? ""), new XAttribute("IsOpen", (bool) w.GetValue(DockingWindow.IsOpenProperty)))))).ToString();

    public void LoadFromString(string layout, DockSite dockSite)
    {
      foreach (var element in XElement.Parse(layout).Elements("ToolWindows").Elements("ToolWindow"))
      {
        var window = dockSite.ToolWindows.FirstOrDefault(w => w.Name == (string) element.Attribute("Name"));
        if (window != null && (bool?) element.Attribute("IsOpen") == true) window.Activate(false);
      }
    }
  }
}
