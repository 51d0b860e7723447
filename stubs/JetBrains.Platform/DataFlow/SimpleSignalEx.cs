// Stand-in for the platform's flow of one signal into another.
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public static class SimpleSignalEx
  {
    /// <summary>Fires the target on each firing of the source while the lifetime lasts.</summary>
    public static void FlowInto([NotNull] this ISimpleSignal source, [NotNull] Lifetime lifetime, [NotNull] ISimpleSignal target)
      => source.Advise(lifetime, target.Fire);
  }
}
