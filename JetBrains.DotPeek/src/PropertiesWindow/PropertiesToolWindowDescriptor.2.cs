/*
 * Registers the Properties tool window with the shell. It is a solution-level window, initially
 * docked at the bottom at 300 by 170, and its title comes from the Strings resources. Its first
 * instance is given a PropertiesToolWindowContent automation, which
 * PropertiesToolWindowContentView renders.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.PropertiesWindow {
  [ToolWindowDescriptor(
    Instantiation.DemandAnyThreadSafe,
    ProductNeutralId = "Properties",
    ResourceType = typeof(Strings),
    TextResourceName = nameof(Strings.Properties_Text),
    Icon = typeof(CommonThemedIcons.Properties),
    Type = ToolWindowType.Solution,
    InitialHeight = 170,
    InitialWidth = 300,
    InitialDocking = ToolWindowInitialDocking.Bottom,
    FirstInstanceAutomation = typeof(PropertiesToolWindowContent))]
  public class PropertiesToolWindowDescriptor : ToolWindowDescriptor { }
}
