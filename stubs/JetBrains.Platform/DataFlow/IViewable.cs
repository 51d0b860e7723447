// Stand-in for the platform's viewable collection: its items are shown to a viewer as they come and go.
using System;

namespace JetBrains.DataFlow
{
  public interface IViewable<out T>
  {
    /// <summary>Calls <paramref name="added"/> for each item now and each one added while the lifetime lasts, <paramref name="removed"/> for each one that goes.</summary>
    void View(Lifetime lifetime, Action<T> added, Action<T> removed);
  }
}
