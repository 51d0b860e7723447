// Stand-in for the platform's comparer that compares what a function takes from each item.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Util.Comparers
{
  public static class DelegatingComparer<TItem, TKey>
  {
    [NotNull]
    public static IComparer<TItem> Create([NotNull] Func<TItem, TKey> key, [NotNull] IComparer<TKey> comparer)
      => Comparer<TItem>.Create((x, y) => comparer.Compare(key(x), key(y)));
  }
}
