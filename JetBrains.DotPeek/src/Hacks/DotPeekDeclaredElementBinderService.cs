/*
 * Solution-level replacement for the declared element binder service. It behaves like the base
 * except in internal product mode, where it switches the base's fail-on-unresolved-symbols flag on
 * during construction. In any other mode the flag keeps whatever value the base gave it.
 */
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources;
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
      if (configurations.IsInternalMode())
      {
        myFailOnUnresolvedSymbols.Value = true;
      }
    }
  }
}
