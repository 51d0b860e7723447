// Stand-in for the platform's attribute of a tool window descriptor: makes the descriptor a shell part and gives its title, icon, place and id.
using System;
using JetBrains.Application.Parts;

namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowDescriptorAttribute : ShellPartAttribute
  {
    public ToolWindowDescriptorAttribute() { }
    public ToolWindowDescriptorAttribute(Instantiation instantiation) : base(instantiation) { }

    public string Id { get; set; }
    public string ProductNeutralId { get; set; }
    public string Text { get; set; }
    /// <summary>The resources that hold the title under TextResourceName.</summary>
    public Type ResourceType { get; set; }
    public string TextResourceName { get; set; }
    /// <summary>An icon's type, or an image's name.</summary>
    public object Icon { get; set; }
    public string Guid { get; set; }
    public int InitialWidth { get; set; }
    public int InitialHeight { get; set; }
    public ToolWindowType Type { get; set; }
    public ToolWindowInitialDocking InitialDocking { get; set; }
    /// <summary>The automation of the first window's content.</summary>
    public Type FirstInstanceAutomation { get; set; }
  }
}
