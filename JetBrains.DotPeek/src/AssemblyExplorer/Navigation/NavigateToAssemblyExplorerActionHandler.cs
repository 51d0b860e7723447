/*
 * Registers an action handler that uses the context navigation base with
 * NavigateToAssemblyExplorerProvider and adds no behavior of its own.
 */
using JetBrains.ActionManagement;
using JetBrains.ReSharper.Features.Finding.NavigateFromHere;

namespace JetBrains.DotPeek.AssemblyExplorer.Navigation
{
  [ActionHandler]
  public class NavigateToAssemblyExplorerActionHandler : ContextNavigationActionBase<NavigateToAssemblyExplorerProvider>
  {
  }
}
