/*
 * Immutable pair of an assembly and one of its namespaces, used as a locator target so that the
 * namespace is looked up under that assembly's nodes only.
 */
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.Locators
{
  public class AssemblyNamespace
  {
    private readonly IAssembly myAssembly;
    private readonly INamespace myNs;

    public AssemblyNamespace(IAssembly assembly, INamespace ns)
    {
      myAssembly = assembly;
      myNs = ns;
    }

    public INamespace Ns
    {
      get { return myNs; }
    }

    public IAssembly Assembly
    {
      get { return myAssembly; }
    }
  }
}
