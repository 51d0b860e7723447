// Stand-in for the platform's navigation to the Assembly Explorer: the assembly goes to the navigation manager of its solution,
// whose providers (the program's) select its node in the tree.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Navigation;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation
{
  public static class AssemblyExplorerNavigationExtensions
  {
    public static bool NavigateToAssemblyExplorer([NotNull] IAssembly assembly, [CanBeNull] PopupWindowContextSource windowContext, bool transferFocus)
    {
      var solution = assembly.GetFiles().FirstOrDefault()?.GetSolution();
      return solution != null && solution.GetComponent<NavigationManager>().Navigate(assembly, NavigationOptions.FromWindowContext(windowContext, "AssemblyExplorerNavigation", transferFocus));
    }
  }
}
