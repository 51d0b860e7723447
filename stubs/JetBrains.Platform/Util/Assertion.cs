// Stand-in for the platform's assertions: a failed one is logged as an error.
using JetBrains.Annotations;
using JetBrains.Util.Logging;

namespace JetBrains.Util
{
  public static class Assertion
  {
    public static void Fail([NotNull] string message) => Logger.LogError("Assertion failed: " + message);

    public static void Fail([NotNull] string format, params object[] args) => Fail(string.Format(format, args));
  }
}
