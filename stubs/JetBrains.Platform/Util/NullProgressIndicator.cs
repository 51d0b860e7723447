// Stand-in for the platform's progress indicator that shows nothing and is never cancelled.
using System;
using JetBrains.Application.Progress;

namespace JetBrains.Util
{
  public sealed class NullProgressIndicator : IProgressIndicator
  {
    public static readonly NullProgressIndicator Instance = new NullProgressIndicator();

    public IDisposable Total(string name, int steps) => new Disposable();
    public void Advance(double steps = 1) { }
    public IProgressIndicator CreateSubProgress(double steps) => this;
    public void CheckForInterrupt() { }

    private class Disposable : IDisposable { public void Dispose() { } }
  }
}
