// Stand-in for the platform's navigation to the Assembly Explorer; here there is no Assembly Explorer window to show the node in.
using JetBrains.Annotations;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation
{
  public static class AssemblyExplorerNavigationExtensions
  {
    public static bool NavigateToAssemblyExplorer([NotNull] IAssembly assembly, [CanBeNull] PopupWindowContextSource windowContext, bool transferFocus) => false;
  }
}
