// Stand-in for the platform's report of whether the products may run. The stand-in checks no licence, so its verdict stays undecided.
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;

namespace JetBrains.Application.Environment
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class ReportsProductsAllowedToRun
  {
    [NotNull] public IProperty<ProductStartVerdict> ProductCanBeStartedVerdict { get; } = new Property<ProductStartVerdict>("ProductCanBeStartedVerdict", ProductStartVerdict.Undecided);
  }

  public enum ProductStartVerdict { Undecided, Positive, NegativeTemporary, NegativePermanent }

  public static class ProductStartVerdictEx
  {
    public static bool IsNegativePermanent(this ProductStartVerdict verdict) => verdict == ProductStartVerdict.NegativePermanent;
  }
}
