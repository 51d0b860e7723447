// Stand-in for the platform's helpers of signals.
namespace JetBrains.DataFlow
{
  public static class ISignalEx
  {
    /// <summary>Each value that the source fires, the target fires too, while the lifetime lasts.</summary>
    public static void FlowInto<T>(ISignal<T> source, Lifetime lifetime, ISignal<T> target)
      => source.Advise(lifetime, target.Fire);
  }
}
