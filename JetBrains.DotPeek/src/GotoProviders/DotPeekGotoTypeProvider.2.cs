using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI.ChainedProviders;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Util.Concurrency;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart(Instantiation.DemandAnyThreadUnsafe)]
  public class DotPeekGotoTypeProvider : ClrGotoTypeProvider
    {
    private LocalLazy<IProperty<bool>, DecompilerSettingsUtil.Params> myShowCompilerGeneratedCode;

    /// <summary>
    /// The locks argument comes first here but is passed to the base after the lifetime.
    /// </summary>
    public DotPeekGotoTypeProvider(IShellLocks locks, Lifetime lifetime, ISettingsStore settingsStore) : base(lifetime, locks, settingsStore)
    {
      myShowCompilerGeneratedCode = DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore, locks);
    }

    protected override bool IsDeclaredElementVisible(IClrDeclaredElement element, ISymbolScope cache)
    {
      // The cancellation check for each element lets a long type search stop promptly by throwing.
      JetBrains.Application.Interruption.Current.CheckAndThrow();

      // Namespaces are never offered as types, whatever they contain.
      if (element is INamespace)
        return false;
      // The setting is tested first, so IsBadCompilerGenerated only runs when compiler-generated
      // code is hidden.
      if (!myShowCompilerGeneratedCode.GetValue().Value && element.IsBadCompilerGenerated())
        return false;

      return true;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      return true;
    }
  }
}
