/*
 * Type hierarchy descriptor that hides bad compiler-generated items unless the
 * show-compiler-generated-code setting is on. The filter covers both the occurrences passed to the
 * base class and the members listed in the members panel. The setting's property is created
 * lazily. A change to it triggers Refresh, which rebuilds the tree under a read lock and then
 * updates the members panel if one exists.
 */
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Util.Concurrency;

namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy;

public class DotPeekTypeHierarchyDescriptor : TypeHierarchyDescriptor
{
  private readonly LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCode;
  private readonly IShellLocks myShellLocks;
  private TypeHierarchyMembersPanelDescriptor myMembersPanelDescriptor;

  public DotPeekTypeHierarchyDescriptor(IHierarchyController<IDeclaredElementEnvoy> controller,
    IDeclaredElementEnvoy target, TypeHierarchyViewStyle viewStyle, bool filterExternalElements, ISolution solution,
    ISettingsStore settingsStore, IShellLocks shellLocks) : base(controller, target, viewStyle, filterExternalElements,
    solution, occurrences =>
    {
      // The filter reads the setting on each call, so toggling it affects the next rebuild without
      // recreating the descriptor.
      return DecompilerSettingsUtil.GetShowCompilerGeneratedCode(settingsStore)
        ? occurrences
        : CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences);
    })
  {
    myShellLocks = shellLocks;
    myShowCompilerGeneratedCode =
      DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(myLifetime, settingsStore, shellLocks);

    // GetValue forces the lazy property into existence so the subscription can attach to it for
    // myLifetime.
    myShowCompilerGeneratedCode.GetValue().Change.Advise_HasNew(myLifetime, Refresh);
  }

  private void Refresh() =>
    myShellLocks.ExecuteOrQueueReadLock(myLifetime, "DotPeekTypeHierarchy.Refresh", () =>
    {
      using var cookie = CommitCookie.AssertCommitted(mySolution).WaitForCaches("DotPeekTypeHierarchy.Refresh");
      // A universal compilation context is applied around the rebuild only when none is already
      // set.
      using (CompilationContextCookie.GetExplicitUniversalContextIfNotSet())
      {
        if (cookie.Cancelled)
          return;

        RefreshStructure();
      }
    });

  public override void RefreshStructure()
  {
    base.RefreshStructure();

    // The panel descriptor stays null until the base class calls
    // CreateTypeHierarchyMembersPanelDescriptor, so an earlier rebuild updates the tree alone.
    myMembersPanelDescriptor?.UpdateMembers();
  }

  protected override TypeHierarchyMembersPanelDescriptor CreateTypeHierarchyMembersPanelDescriptor()
  {
    myMembersPanelDescriptor = new TypeHierarchyMembersPanelDescriptor(this, Solution, member =>
    {
      // A member is shown when the setting is on or when it is not bad compiler-generated code;
      // the setting is re-read for every member checked.
      return myShowCompilerGeneratedCode.GetValue().Value ||
             !CompilerGeneratedCodeUtil.IsBadCompilerGenerated(member);
    });
    return myMembersPanelDescriptor;
  }
}
