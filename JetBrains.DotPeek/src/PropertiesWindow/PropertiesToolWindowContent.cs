/*
 * An automation record that carries the tool window instance that a Properties view is built for.
 */
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.Application.UI.UIAutomation;

namespace JetBrains.DotPeek.PropertiesWindow {
  public sealed record PropertiesToolWindowContent(
    ToolWindowInstance ToolWindowInstance
  ) : AAutomationRecord;
}
