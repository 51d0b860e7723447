// Stand-in for the platform's pair of values.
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
  }
}
