// Stand-in for the platform's progress indicator.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.Progress
{
  public interface IProgressIndicator
  {
    /// <summary>Starts a task of the given number of steps; disposing the result ends it.</summary>
    [NotNull] IDisposable Total([NotNull] string name, int steps);

    void Advance(double steps = 1);

    [NotNull] IProgressIndicator CreateSubProgress(double steps);

    /// <summary>Throws when the user has cancelled.</summary>
    void CheckForInterrupt();
  }
}
