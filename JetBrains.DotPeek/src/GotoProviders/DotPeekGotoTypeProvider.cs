/*
 * Filters goto-type results. After an interruption check, namespaces are always dropped. When the
 * compiler-generated setting is off, elements that
 * CompilerGeneratedCodeUtil.IsBadCompilerGenerated flags are dropped too, and everything else is
 * visible. The settings property is obtained once in the constructor, and its Value is read on
 * each check.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Features.Navigation.Goto.GotoProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.DotPeek.GotoProviders
{
  [ShellFeaturePart]
  public class DotPeekGotoTypeProvider : ClrGotoTypeProvider
  {
    [NotNull] private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DotPeekGotoTypeProvider([NotNull] IShellLocks locks, Lifetime lifetime, ISettingsStore settingsStore)
      : base(locks, lifetime, settingsStore)
    {
      myShowCompilerGeneratedCode =
        DecompilerSettingsUtil.GetShowCompilerGeneratedCodeProperty(lifetime, settingsStore);
    }

    protected override bool IsDeclaredElementVisible(IClrDeclaredElement element, Func<bool> checkForInterrupt,
      ISymbolScope cache)
    {
      if (checkForInterrupt())
      {
        throw new OperationCanceledException();
      }

      // Namespaces never count here, unlike in the symbol provider, which keeps namespaces that
      // contain types.
      if (element is INamespace)
      {
        return false;
      }

      if (!myShowCompilerGeneratedCode.Value && CompilerGeneratedCodeUtil.IsBadCompilerGenerated(element))
        return false;
      return true;
    }

    protected override bool ShowNonPublicCompiledElements()
    {
      return true;
    }
  }
}
