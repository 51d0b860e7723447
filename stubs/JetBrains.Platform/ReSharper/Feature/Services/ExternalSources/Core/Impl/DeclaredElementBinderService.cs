// Stand-in for the platform's binder of declared elements to decompiled sources: whether an unresolved symbol fails the binding.
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl
{
  public class DeclaredElementBinderService
  {
    protected readonly Property<bool> myFailOnUnresolvedSymbols = new Property<bool>("FailOnUnresolvedSymbols");

    public DeclaredElementBinderService([NotNull] Lifetime lifetime, [NotNull] IPsiFiles psiFiles, [NotNull] LanguageManager languageManager) { }
  }
}
