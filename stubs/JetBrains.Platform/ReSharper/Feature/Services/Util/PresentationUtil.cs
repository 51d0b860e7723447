// Stand-in for the platform's choice of the language a declared element is presented in.
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.Util
{
  public static class PresentationUtil
  {
    /// <summary>Compiled elements are presented as decompiled C#.</summary>
    [NotNull]
    public static PsiLanguageType GetPresentationLanguage([NotNull] IDeclaredElement element) => new PsiLanguageType("C#");
  }
}
