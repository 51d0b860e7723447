/*
 * Declares the Properties tool window: a multi-instance window with the property icon, docked
 * first where the solution explorer docks, at 300 by 170. The class only forwards the application
 * host to its base.
 */
using JetBrains.Application;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.ReSharper.Psi.Resources;

namespace JetBrains.DotPeek.PropertiesWindow
{
  [ToolWindowDescriptor(
    ProductNeutralId = "Properties",
    Text = "Properties",
    Icon = typeof(PsiSymbolsThemedIcons.Property),
    Type = ToolWindowType.MultiInstanceToolWindow,
    InitialDocking = ToolWindowInitialDocking.SolutionExplorer,
    InitialHeight = 170,
    InitialWidth = 300)]
  public class PropertiesToolWindowDescriptor : ToolWindowDescriptor
  {
    public PropertiesToolWindowDescriptor(IApplicationHost host) : base(host)
    {
    }
  }
}
