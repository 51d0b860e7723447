using JetBrains.DataFlow;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.TypeHierarchy;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy
{
  [ShellFeaturePart]
  public class DotPeekTypeHierarchyDescriptorFactory : TypeHierarchyDescriptorFactory
  {
    /// <summary>
    /// Shared by all descriptors; each descriptor's occurrence filter looks the setting up through
    /// this lifetime on every call.
    /// </summary>
    readonly Lifetime myLifetime;
    readonly ISettingsStore mySettingsStore;
    readonly IShellLocks myShellLocks;

    public DotPeekTypeHierarchyDescriptorFactory(
      IUIApplication environment, Lifetime lifetime, ISettingsStore settingsStore, IShellLocks shellLocks)
      : base(environment)
    {
      myLifetime = lifetime;
      mySettingsStore = settingsStore;
      myShellLocks = shellLocks;
    }

    protected override TypeHierarchyController CreateController()
    {
      return new TypeHierarchyController();
    }

    protected override TypeHierarchyDescriptor CreateDescriptor(
      TypeHierarchyController controller,
      DeclaredElementEnvoy<ITypeElement> targetEnvoy,
      TypeHierarchyViewStyle typeHierarchyViewStyle,
      bool filterExternalElement,
      ISolution solution,
      IUIApplication environment)
    {
      // The view arguments from the base pass through unchanged, and the stored services are added
      // after them.
      return new DotPeekTypeHierarchyDescriptor(controller, targetEnvoy, typeHierarchyViewStyle, filterExternalElement, solution, environment, myLifetime, mySettingsStore, myShellLocks);
    }
  }
}
