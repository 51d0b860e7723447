// Stand-in for the platform's window frame: a window of the shell that can be switched to, is visible or not, and closes.
using System;
using JetBrains.Annotations;
using JetBrains.Threading;
using JetBrains.DataFlow;

namespace JetBrains.UI.WindowManagement
{
  public class WindowFrame : IDisposable
  {
    private readonly LifetimeDefinition myDisposables = Lifetimes.Define(Lifetime.Eternal, "WindowFrame");

    public WindowFrame([NotNull] IThreading threading) { }

    /// <summary>A frame for an editor hosted outside any window.</summary>
    [NotNull] public static WindowFrame CreateDummyFrame([NotNull] IThreading threading) => new WindowFrame(threading);

    [NotNull] public ISimpleSignal SwitchToFrameRequested { get; } = new SimpleSignal("WindowFrame.SwitchToFrameRequested");

    [NotNull] public IProperty<bool> IsVisibleOnScreen { get; } = new Property<bool>("WindowFrame.IsVisibleOnScreen", false);

    [NotNull] public ISimpleSignal Closed { get; } = new SimpleSignal("WindowFrame.Closed");

    /// <summary>Ends when the frame is disposed.</summary>
    [NotNull] public Lifetime Disposables => myDisposables.Lifetime;

    public void Dispose() => myDisposables.Terminate();
  }
}
