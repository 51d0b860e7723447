// Stand-in for the platform's texts of goto menu items.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Feature.Services.Goto
{
  public static class GotoMenuItemUtil
  {
    [NotNull] public static string GetModuleName([NotNull] IAssembly assembly) => assembly.Name;
  }
}
