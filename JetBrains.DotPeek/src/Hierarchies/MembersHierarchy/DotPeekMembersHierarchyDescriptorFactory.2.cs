/*
 * Builds member-hierarchy descriptors through the base factory's CreateDescriptor override, so
 * hierarchies made with it filter compiler-generated occurrences by the setting. Its three
 * dependencies are stored once and handed unchanged to every descriptor.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy;
using JetBrains.ReSharper.Psi;
using JetBrains.Threading;

namespace JetBrains.DotPeek.Hierarchies.MembersHierarchy;

/// <summary>
/// The shell-level lifetime is passed to every descriptor it creates.
/// </summary>
[ShellFeaturePart(Instantiation.DemandAnyThreadSafe)]
public class DotPeekMembersHierarchyDescriptorFactory : MembersHierarchyDescriptorFactory
{
  private readonly Lifetime myLifetime;
  /// <summary>
  /// Each descriptor's occurrence filter reads this store on every call, so filtering follows the
  /// current stored value.
  /// </summary>
  private readonly ISettingsStore mySettingsStore;
  private readonly IThreading myThreading;

  /// <summary>
  /// The parameters have the same names as the fields, so "this." picks the field in each
  /// assignment below.
  /// </summary>
  public DotPeekMembersHierarchyDescriptorFactory(Lifetime myLifetime, ISettingsStore mySettingsStore, IThreading myThreading)
  {
    this.myLifetime = myLifetime;
    this.mySettingsStore = mySettingsStore;
    this.myThreading = myThreading;
  }

  /// <summary>
  /// Each descriptor gets the settings store and threading it needs to subscribe to the
  /// compiler-generated-code setting.
  /// </summary>
  protected override HierarchyDescriptorBase CreateDescriptor(MembersHierarchyController controller,
    DeclaredElementEnvoy<ITypeMember> declaredElementEnvoy, TypeHierarchyViewStyle viewStyle,
    bool filterExternalElements, ISolution solution) =>
      new DotPeekMembersHierarchyDescriptor(controller, declaredElementEnvoy, viewStyle, filterExternalElements,
        solution, myLifetime, mySettingsStore, myThreading);
}
