/*
 * Filters a member hierarchy's occurrences so bad compiler-generated ones are dropped unless the
 * show-compiler-generated-code setting is on. The filter passed to the base reads the setting at
 * each call. The constructor subscribes Refresh to changes of that setting for the descriptor's
 * lifetime. Refresh waits for committed documents and ready caches before it rebuilds the tree.
 */
using JetBrains.DataFlow;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Util.Collections;

namespace JetBrains.DotPeek.Hierarchies.MembersHierarchy
{
  public class DotPeekMembersHierarchyDescriptor : MembersHierarchyDescriptor
  {
    readonly IThreading myThreading;

    public DotPeekMembersHierarchyDescriptor(
      MembersHierarchyController controller,
      DeclaredElementEnvoy<ITypeMember> declaredElementEnvoy,
      TypeHierarchyViewStyle viewStyle,
      bool filterExternalElements,
      ISolution solution,
      Lifetime lifetime,
      ISettingsStore settingsStore,
      IThreading threading)
      : base(controller, declaredElementEnvoy, viewStyle, filterExternalElements, solution, occurrences => DecompilerSettingsUtil.GetShowCompilerGeneratedCode(settingsStore) ? occurrences : CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences))
    {
      myThreading = threading;

      // Kept only as a local, because the subscription below already lasts for the descriptor's
      // lifetime.
      var showCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(myLifetime, settingsStore);

      // Each change of the setting that carries a new value runs Refresh, until myLifetime ends.
      showCompilerGeneratedCode.Change.Advise_HasNew(myLifetime, Refresh);
    }

    private void Refresh()
    {
      // Unlike the type hierarchy, this takes no read lock or compilation context and has no
      // members panel to update.
      myThreading.ExecuteOrQueue(myLifetime, "DotPeekMembersHierarchy.Refresh", delegate
      {
        // The wait happens inside the queued delegate, so the rebuild runs only against committed
        // documents and ready caches.
        using (var cookie = CommitCookie.AssertCommitted(mySolution).WaitForCaches("DotPeekMembersHierarchy.Refresh", "Cancel"))
        {
          // A cancelled wait leaves the tree unchanged.
          if (cookie.Cancelled)
            return;

          // Rebuilding makes the base apply the occurrence filter again, now with the new setting
          // value.
          RefreshStructure();
        }
      });
    }
  }
}
