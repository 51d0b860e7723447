// Stand-in for the platform's cache manager: the declarations cache of a module is the module's own metadata, read on demand.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.Impl;

namespace JetBrains.ReSharper.Psi.Caches
{
  [SolutionComponent]
  public class CacheManager
  {
    /// <summary>Nothing is built in the background, so the caches are always ready.</summary>
    public bool IsIdle => true;

    [NotNull]
    public IDeclarationsCache GetDeclarationsCache([NotNull] IPsiModule module, bool withReferences, bool caseSensitive)
      => (AssemblyPsiModule) module;

    public void WaitForCaches([CanBeNull] string reason, [CanBeNull] string cancelText) { }
  }
}
