// Stand-in for the platform's helpers on type elements.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Util
{
  public static class TypeElementUtil
  {
    public static bool IsObjectClass([NotNull] this ITypeElement typeElement) => typeElement.ClrName == "System.Object";
  }
}
