using JetBrains.DataFlow;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hierarchies.MembersHierarchy
{
  [ShellFeaturePart]
  public class DotPeekMembersHierarchyDescriptorFactory : MembersHierarchyDescriptorFactory
  {
    /// <summary>
    /// Outlives any single descriptor; each descriptor's occurrence filter reads the setting
    /// through this lifetime.
    /// </summary>
    readonly Lifetime myLifetime;
    readonly ISettingsStore mySettingsStore;
    readonly IThreading myThreading;

    public DotPeekMembersHierarchyDescriptorFactory(IUIApplication environment, Lifetime lifetime, ISettingsStore settingsStore, IThreading threading)
      : base(environment)
    {
      myLifetime = lifetime;
      mySettingsStore = settingsStore;
      myThreading = threading;
    }

    protected override HierarchyDescriptorBase CreateDescriptor(MembersHierarchyController controller, DeclaredElementEnvoy<ITypeMember> declaredElementEnvoy, TypeHierarchyViewStyle viewStyle, bool filterExternalElements, ISolution solution)
    {
      // The view arguments from the base pass through unchanged, and the stored services are added
      // after them.
      return new DotPeekMembersHierarchyDescriptor(controller, declaredElementEnvoy, viewStyle, filterExternalElements, solution, myLifetime, mySettingsStore, myThreading);
    }
  }
}
