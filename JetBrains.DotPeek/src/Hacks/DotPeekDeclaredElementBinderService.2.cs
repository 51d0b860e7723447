/*
 * Swaps in a declared-element binder service that, when the product runs in internal mode, turns
 * on failing on unresolved symbols. Otherwise the base setting is left as it is.
 */
using JetBrains.Application.Environment.Helpers;
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;

namespace JetBrains.DotPeek.Hacks
{
  [SolutionComponent]
  public class DotPeekDeclaredElementBinderService : DeclaredElementBinderService
  {
    public DotPeekDeclaredElementBinderService(Lifetime lifetime,
      IPsiFiles psiFiles,
      LanguageManager languageManager,
      ProductConfigurations configurations)
      : base(lifetime, psiFiles, languageManager)
    {
      // Set in the constructor, before the service is used.
      if (configurations.IsInternalMode())
        myFailOnUnresolvedSymbols.Value = true;
    }
  }
}
