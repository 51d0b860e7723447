// Stand-in for the platform's code-model extension methods.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi
{
  public static class PsiEx
  {
    [NotNull] public static IPsiServices GetPsiServices([NotNull] this ISolution solution) => solution.GetComponent<IPsiServices>();

    [NotNull] public static PredefinedType GetPredefinedType([NotNull] this IPsiModule module) => module.GetPredefinedType();

    /// <summary>Marked [CompilerGenerated], or named as only a compiler names things ("&lt;Main&gt;d__0").</summary>
    public static bool IsCompilerGenerated([NotNull] this IAttributesOwner element)
      => element.HasAttributeInstance("System.Runtime.CompilerServices.CompilerGeneratedAttribute") || element.ShortName.IndexOf('<') >= 0;
  }
}
