// Stand-in for the platform's helpers on disposables.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class DisposableEx
  {
    /// <summary>Runs the action, then disposes.</summary>
    public static void Using([NotNull] this IDisposable disposable, [NotNull] Action action)
    {
      using (disposable) action();
    }
  }
}
