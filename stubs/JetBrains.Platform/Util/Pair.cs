// Stand-in for the platform's pair of two values.
namespace JetBrains.Util
{
  public struct Pair<TFirst, TSecond>
  {
    public Pair(TFirst first, TSecond second) { First = first; Second = second; }

    public TFirst First { get; }
    public TSecond Second { get; }
  }
}
