/*
 * Adds an embedded action group at the end of the assembly explorer context menu. Its constructor
 * takes a separator and three actions: the PDB content action, the assembly properties action and
 * the properties window action. The constructor body is empty.
 */
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.ReSharper.Feature.Services.AssemblyExplorer;
using JetBrains.DotPeek.Pdb;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.Embedded)]
  public class InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup4 : IAction,
    IInsertLast<AssemblyExplorerContextMenuActionGroup>
  {
    public InsertIntoAssemblyExplorerContextMenuAnchoredActionGroup4(Separator sep, ShowPdbContentActionHandler showPdbContentActionHandler, AssemblyExplorerShowAssemblyPropertiesActionHandler assemblyExplorerShowAssemblyPropertiesActionHandler, ShowPropertiesWindowAction showPropertiesWindowAction)
    {
    }
  }
}
