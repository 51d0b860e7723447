// Stand-in for the platform's check that a long activity was not interrupted.
using JetBrains.Annotations;
using JetBrains.Application.Progress;

namespace JetBrains.Application
{
  public static class InterruptableActivityCookie
  {
    /// <summary>Throws when the progress was cancelled.</summary>
    public static void CheckAndThrow([CanBeNull] IProgressIndicator progress) => progress?.CheckForInterrupt();
  }
}
