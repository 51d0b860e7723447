// Stand-in for the platform's read-only token: whoever holds it may still set a property made read-only with it.
using JetBrains.Annotations;

namespace JetBrains.DataFlow.StandardPreconditions
{
  public class ReadonlyToken
  {
    public ReadonlyToken([NotNull] string reason) { Reason = reason; }

    [NotNull] public string Reason { get; }
  }
}
