// Stand-in for the platform's symbol cache of the code model.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Caches
{
  [SolutionComponent]
  public class SymbolCache : ISymbolCache
  {
  }
}
