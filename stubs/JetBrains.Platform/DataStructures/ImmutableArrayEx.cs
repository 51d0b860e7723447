// Stand-in for the platform's immutable arrays: a copy of a sequence that can't change.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.DataStructures
{
  public static class ImmutableArrayEx
  {
    [NotNull] public static ImmutableArray<T> ToImmutableArray<T>([NotNull] this IEnumerable<T> items) => new ImmutableArray<T>(items.ToArray());
  }
}
