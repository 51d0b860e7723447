// Stand-in for the platform's texts of goto menu items.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Feature.Services.Goto
{
  public static class GotoMenuItemUtil
  {
    [NotNull] public static string GetModuleName([NotNull] IAssembly assembly) => assembly.Name;

    /// <summary>The assembly's name; its full name (with version, culture and key) when asked.</summary>
    [NotNull] public static string GetModuleName([NotNull] IAssembly assembly, bool fullName) => fullName ? assembly.FullAssemblyName : assembly.Name;
  }
}
