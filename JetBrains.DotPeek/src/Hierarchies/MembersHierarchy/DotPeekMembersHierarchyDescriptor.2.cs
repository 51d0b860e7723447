/*
 * Builds the member hierarchy with occurrences filtered by the show-compiler-generated-code
 * setting, so bad compiler-generated occurrences are dropped while it is off. A subscription to
 * that setting's property calls Refresh, which queues a structure rebuild once commits and caches
 * are ready.
 */
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Threading;
using JetBrains.Application.Settings;

namespace JetBrains.DotPeek.Hierarchies.MembersHierarchy;

public class DotPeekMembersHierarchyDescriptor : MembersHierarchyDescriptor
{
  private readonly IThreading myThreading;

  public DotPeekMembersHierarchyDescriptor(MembersHierarchyController controller,
    DeclaredElementEnvoy<ITypeMember> declaredElementEnvoy, TypeHierarchyViewStyle viewStyle,
    bool filterExternalElements, ISolution solution, Lifetime lifetime,
    ISettingsStore settingsStore, IThreading threading) : base(controller, declaredElementEnvoy, viewStyle, filterExternalElements, solution,
    occurrences =>
    {
      // The setting is read on every filter call rather than captured once, so a later toggle
      // takes effect on the next rebuild.
      return DecompilerSettingsUtil.GetShowCompilerGeneratedCode(settingsStore)
        ? occurrences
        : CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences);
    })
  {
    myThreading = threading;

    // The subscription is tied to myLifetime, so it stops when the descriptor's lifetime ends.
    DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(myLifetime, settingsStore, myThreading).GetValue()
      .Change.Advise_HasNew(myLifetime, Refresh);
  }

  private void Refresh()
  {
    myThreading.ExecuteOrQueue(myLifetime, "DotPeekMembersHierarchy.Refresh", () =>
    {
      // The rebuild waits for caches; if that wait is cancelled, the rebuild is skipped and the
      // tree keeps its previous contents.
      using var cookie = CommitCookie.AssertCommitted(mySolution).WaitForCaches("DotPeekMembersHierarchy.Refresh");
      if (cookie.Cancelled)
        return;
      RefreshStructure();
    });
  }
}
