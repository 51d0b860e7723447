// Stand-in for the platform's collector of the solution's assemblies that nothing holds any more.
using JetBrains.ProjectModel.Model2.Assemblies.Impl;

namespace JetBrains.ProjectModel.Model2.Assemblies.Interfaces
{
  [SolutionComponent]
  public class AssemblyGC
  {
    private readonly AssemblyCollection myCollection;

    public AssemblyGC(AssemblyCollection collection)
    {
      myCollection = collection;
    }

    public void ForceGC() => myCollection.RemoveUnreferenced();
  }
}
