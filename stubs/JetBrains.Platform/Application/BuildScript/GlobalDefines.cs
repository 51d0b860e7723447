// Stand-in for the platform's build defines: this build is a release build, not an early-access one, and its version is that of the built assemblies.
using System;

namespace JetBrains.Application.BuildScript
{
  public static class GlobalDefines
  {
    public const bool IsEap = false;

    public static readonly Version Version4 = typeof(GlobalDefines).Assembly.GetName().Version;

    public static Version SemanticVersion => Version4;

    public static string FullMarketingVersionString => Version4.ToString(3);
  }
}
