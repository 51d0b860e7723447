// Stand-in for the platform's build defines: this build is a release build, not an early-access one.
namespace JetBrains.Application.BuildScript
{
  public static class GlobalDefines
  {
    public const bool IsEap = false;
  }
}
