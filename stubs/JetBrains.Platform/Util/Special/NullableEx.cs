// Stand-in for the platform's helpers on values that may be null.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util.Special
{
  public static class NullableEx
  {
    /// <summary>Calls the action with the value unless it is null.</summary>
    public static void WithNotNull<T>([CanBeNull] this T value, [NotNull] Action<T> action) where T : class
    {
      if (value != null) action(value);
    }

    /// <summary>The function of the value, or null for a null value.</summary>
    [CanBeNull]
    public static TResult IfNotNull<T, TResult>([CanBeNull] this T value, [NotNull] Func<T, TResult> func) where T : class where TResult : class
      => value == null ? null : func(value);
  }
}
