// Stand-in for the platform's reflection helpers.
using System;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Extension
{
  public static class TypeEx
  {
    [CanBeNull]
    public static TAttribute GetCustomAttributeByType<TAttribute>([NotNull] this Type type, bool inherit) where TAttribute : Attribute
      => type.GetCustomAttributes(typeof(TAttribute), inherit).OfType<TAttribute>().FirstOrDefault();

    /// <summary>The attribute of that type put on the type itself, not on a base.</summary>
    [CanBeNull]
    public static TAttribute GetCustomAttributeNoInherit<TAttribute>([NotNull] this Type type) where TAttribute : Attribute => type.GetCustomAttributeByType<TAttribute>(false);
  }
}
