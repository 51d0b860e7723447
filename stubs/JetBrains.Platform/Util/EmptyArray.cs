// Stand-in for the platform's shared empty arrays.
namespace JetBrains.Util
{
  public static class EmptyArray<T>
  {
    public static readonly T[] Instance = new T[0];
  }

  public static class EmptyArray
  {
    public static T[] GetInstance<T>() => EmptyArray<T>.Instance;
  }
}
