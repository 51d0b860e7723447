// Stand-in for the platform's helpers on sequences.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class EnumerableEx
  {
    [NotNull]
    public static IEnumerable<TResult> SelectNotNull<T, TResult>([NotNull] this IEnumerable<T> items, [NotNull] Func<T, TResult> selector) where TResult : class
      => items.Select(selector).Where(x => x != null);
  }
}
