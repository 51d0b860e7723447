// Stand-in for the platform's state of a data context: the lifetime it is valid for.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.DataContext
{
  public class DataContextState
  {
    public DataContextState([NotNull] Lifetime lifetime) { Lifetime = lifetime; }

    [NotNull] public Lifetime Lifetime { get; }
  }
}
