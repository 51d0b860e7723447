// Stand-in for the platform's say of a component in whether the product may start.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.Env
{
  public interface IProductCanBeStarted
  {
    [NotNull] IProperty<ProductCanBeStartedVerdict> CreateCanBeStarted([NotNull] Lifetime lifetime);

    double Priority { get; }
  }
}
