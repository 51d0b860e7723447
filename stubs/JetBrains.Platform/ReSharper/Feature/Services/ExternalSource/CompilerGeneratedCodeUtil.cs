// Stand-in for the platform's rule on compiler-generated code: an element that only a compiler names so, or that lies within one.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.ExternalSource
{
  public static class CompilerGeneratedCodeUtil
  {
    /// <summary>
    /// Named as no source names things ("&lt;&gt;c", "&lt;Main&gt;d__0", "&lt;X&gt;k__BackingField"), or a member of such a
    /// type; an accessor of an auto-property, compiler-generated but named as in source, is not.
    /// </summary>
    public static bool IsBadCompilerGenerated([NotNull] IDeclaredElement element)
    {
      if (element.ShortName.IndexOfAny(new[] { '<', '>', '$' }) >= 0) return true;
      var containingType = (element as IClrDeclaredElement)?.GetContainingType();
      return containingType != null && IsBadCompilerGenerated(containingType);
    }

    /// <summary>An occurrence of a declared element is bad when the element is.</summary>
    public static bool IsBadCompilerGenerated([CanBeNull] IOccurrence occurrence)
      => occurrence is DeclaredElementOccurrence d && d.GetDeclaredElement() is IDeclaredElement e && IsBadCompilerGenerated(e);

    [NotNull]
    public static ICollection<IOccurrence> FilterBadCompilerGenerated([NotNull] IEnumerable<IOccurrence> occurrences)
      => occurrences.Where(o => !IsBadCompilerGenerated(o)).ToList();
  }
}
