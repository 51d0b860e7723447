using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI.ChainedProviders;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Tree;
using JetBrains.Util.dataStructures.TypedIntrinsics;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.Util;
using JetBrains.Util.Concurrency;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class DotPeekGotoSymbolProvider : ClrGotoSymbolProvider
  {
    /// <summary>
    /// Holds the lazily wrapped setting; both the visibility filter and ShowCompilerGeneratedCode
    /// read its current value.
    /// </summary>
    private LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCode;

    public DotPeekGotoSymbolProvider(Lifetime lifetime, IShellLocks locks, ISettingsStore settingsStore) : base(lifetime, locks, settingsStore)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore, locks);
    }

    protected override bool IsDeclaredElementVisible(IClrDeclaredElement element, ISymbolScope cache)
    {
      // Checks for cancellation before each element and throws, so a long search can stop early.
      Interruption.Current.CheckAndThrow();

      // Accessors are never offered as symbols.
      if (element is IAccessor)
        return false;

      var decl = element as INamespace;
      // A namespace stays visible only if it holds at least one nested type element in this scope;
      // a count of 0 hides it.
      if (decl != null && decl.GetNestedTypeElements(cache).Count == 0)
        return false;

      // The setting is tested first, so IsBadCompilerGenerated is only evaluated when
      // compiler-generated code is hidden.
      if (!myShowCompilerGeneratedCode.GetValue().Value && element.IsBadCompilerGenerated())
        return false;

      return true;
    }

    protected override IEnumerable<string> GetShortNamesFromCache(ISymbolScope cache)
    {
      // Concat keeps both sequences whole, so a name present in both caches can appear twice.
      return cache.GetAllTypeMemberNames().Concat(cache.GetAllShortNames());
    }

    protected override bool ShowCompilerGeneratedCode()
    {
      // Exposes to the base class the same setting the visibility filter uses.
      return myShowCompilerGeneratedCode.GetValue().Value;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      // Returning true unconditionally keeps private and internal compiled symbols in the results.
      return true;
    }
  }
}
