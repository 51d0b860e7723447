// Stand-in for the platform's helpers on booleans.
namespace JetBrains.Util
{
  public static class BoolEx
  {
    /// <summary>1 for true, 0 for false.</summary>
    public static int ToInt(this bool value) => value ? 1 : 0;
  }
}
