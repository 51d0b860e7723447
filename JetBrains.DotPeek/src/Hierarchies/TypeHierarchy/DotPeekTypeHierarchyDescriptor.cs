using JetBrains.DataFlow;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Util;
using JetBrains.Util.Collections;

namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy
{
  public class DotPeekTypeHierarchyDescriptor : TypeHierarchyDescriptor
  {
    readonly IShellLocks myShellLocks;

    readonly IProperty<bool> myShowCompilerGeneratedCode;
    TypeHierarchyMembersPanelDescriptor myMembersPanelDescriptor;

    /// <summary>
    /// The occurrence filter passed to the base reads the setting again on every call, without
    /// binding a property to it.
    /// </summary>
    public DotPeekTypeHierarchyDescriptor(
      IHierarchyController<IDeclaredElementEnvoy> controller,
      IDeclaredElementEnvoy target,
      TypeHierarchyViewStyle viewStyle,
      bool filterExternalElements,
      ISolution solution,
      IUIApplication environment,
      Lifetime lifetime,
      ISettingsStore settingsStore,
      IShellLocks shellLocks)
      : base(controller, target, viewStyle, filterExternalElements, solution, environment, occurrences => DecompilerSettingsUtil.GetShowCompilerGeneratedCode(settingsStore) ? occurrences : CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences))
    {
      myShellLocks = shellLocks;
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(myLifetime, settingsStore);

      myShowCompilerGeneratedCode.Change.Advise_HasNew(myLifetime, Refresh);
    }

    private void Refresh()
    {
      myShellLocks.ExecuteOrQueueReadLock(myLifetime, "DotPeekTypeHierarchy.Refresh", delegate
      {
        using (var cookie = CommitCookie.AssertCommitted(mySolution).WaitForCaches("DotPeekTypeHierarchy.Refresh", "Cancel"))
        {
          using (CompilationContextCookie.GetExplicitUniversalContextIfNotSet())
          {
            // If waiting for caches is cancelled, the structure is left as it was.
            if (cookie.Cancelled)
              return;
            RefreshStructure();
          }
        }
      });
    }
    
    public override void RefreshStructure()
    {
      base.RefreshStructure();

      // Null until the base asks for the members panel, so before then a refresh only rebuilds the
      // tree.
      if (myMembersPanelDescriptor != null)
        myMembersPanelDescriptor.UpdateMembers();
    }

    protected override TypeHierarchyMembersPanelDescriptor CreateTypeHierarchyMembersPanelDescriptor()
    {
      // The field is stored so RefreshStructure can update this panel later; a member is kept when
      // the setting is on or when it is not bad compiler-generated code.
      return myMembersPanelDescriptor = new TypeHierarchyMembersPanelDescriptor(
        this,
        Solution,
        member => myShowCompilerGeneratedCode.Value || !CompilerGeneratedCodeUtil.IsBadCompilerGenerated((IDeclaredElement) member));
    }
  }
}
