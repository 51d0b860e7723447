// Stand-in for the platform's pair of two values.
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.Util
{
  public struct Pair<TFirst, TSecond>
  {
    public Pair(TFirst first, TSecond second) { First = first; Second = second; }

    public TFirst First { get; }
    public TSecond Second { get; }
  }

  public static class Pair
  {
    public static Pair<TFirst, TSecond> Of<TFirst, TSecond>(TFirst first, TSecond second) => new Pair<TFirst, TSecond>(first, second);

    public static IEnumerable<TSecond> GetSeconds<TFirst, TSecond>(IEnumerable<Pair<TFirst, TSecond>> pairs) => pairs.Select(p => p.Second);
  }
}
