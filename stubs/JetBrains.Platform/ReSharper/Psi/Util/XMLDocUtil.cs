// Stand-in for the platform's documentation-id resolver: the element of a module (or of any module of the solution) whose XML documentation id is given.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi.Impl;

namespace JetBrains.ReSharper.Psi.Util
{
  public static class XMLDocUtil
  {
    [CanBeNull]
    public static IDeclaredElement ResolveId([NotNull] IPsiServices services, [NotNull] string id, [CanBeNull] IPsiModule module, bool searchReferences)
    {
      var modules = module != null ? new[] { module } : services.Modules.GetModules();
      return modules.OfType<AssemblyPsiModule>().Select(m => m.FindByXmlDocId(id)).FirstOrDefault(e => e != null);
    }
  }
}
