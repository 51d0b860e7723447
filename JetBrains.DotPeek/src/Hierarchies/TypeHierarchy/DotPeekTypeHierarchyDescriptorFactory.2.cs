/*
 * Factory part that supplies the base type hierarchy factory with a plain controller and
 * settings-aware descriptors. It passes those descriptors the shell locks and settings store it
 * receives through its constructor.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.TypeHierarchy;
using JetBrains.ReSharper.Psi;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy;

[ShellFeaturePart(Instantiation.DemandAnyThreadSafe)]
public class DotPeekTypeHierarchyDescriptorFactory : TypeHierarchyDescriptorFactory
{
  private readonly IShellLocks myShellLocks;
  private readonly ISettingsStore mySettingsStore;

  public DotPeekTypeHierarchyDescriptorFactory(IShellLocks shellLocks, ISettingsStore settingsStore)
  {
    myShellLocks = shellLocks;
    mySettingsStore = settingsStore;
  }

  protected override TypeHierarchyController CreateController() => new TypeHierarchyController();

  /// <summary>
  /// Each call yields a new descriptor bound to the given target and view style. The shared
  /// settings store and locks let that descriptor follow the compiler-generated-code setting and
  /// refresh under a read lock.
  /// </summary>
  protected override TypeHierarchyDescriptor CreateDescriptor(TypeHierarchyController controller,
    DeclaredElementEnvoy<ITypeElement> targetEnvoy, TypeHierarchyViewStyle typeHierarchyViewStyle,
    bool filterExternalElement, ISolution solution) =>
    new DotPeekTypeHierarchyDescriptor(controller, targetEnvoy, typeHierarchyViewStyle, filterExternalElement, solution,
      mySettingsStore, myShellLocks);
}
