// Stand-in for the platform's verdict of one component on whether the product may start.
using JetBrains.Annotations;

namespace JetBrains.Application.Env
{
  public class ProductCanBeStartedVerdict
  {
    private ProductCanBeStartedVerdict(bool canBeStarted, bool graceful, [CanBeNull] string reason)
    {
      CanBeStarted = canBeStarted;
      IsGraceful = graceful;
      Reason = reason;
    }

    public bool CanBeStarted { get; }

    /// <summary>A refusal that ends the program as a success, not as a failure.</summary>
    public bool IsGraceful { get; }

    [CanBeNull] public string Reason { get; }

    [NotNull] public static ProductCanBeStartedVerdict Affirmative() => new ProductCanBeStartedVerdict(true, false, null);

    [NotNull] public static ProductCanBeStartedVerdict NegativePermanentGraceful([NotNull] string reason) => new ProductCanBeStartedVerdict(false, true, reason);
  }
}
