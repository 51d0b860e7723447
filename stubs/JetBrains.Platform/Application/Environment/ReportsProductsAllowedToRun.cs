// Stand-in for the platform's report of whether the products may run. The stand-in checks no licence; it only hears the components
// that have a say in the start (IProductCanBeStarted): when one refuses, the verdict turns negative and the program ends.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Env;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Environment
{
  [ShellComponent]
  public class ReportsProductsAllowedToRun
  {
    public ReportsProductsAllowedToRun([NotNull] Lifetime lifetime, [NotNull] IEnumerable<IProductCanBeStarted> canBeStarted, [NotNull] ApplicationShutdownRequests shutdownRequests)
    {
      foreach (var component in canBeStarted)
        component.CreateCanBeStarted(lifetime).Advise(lifetime, verdict =>
        {
          if (verdict == null || verdict.CanBeStarted) return;
          Logger.LogMessage(LoggingLevel.INFO, "The product is not started: {0}", verdict.Reason);
          ProductCanBeStartedVerdict.Value = ProductStartVerdict.NegativePermanent;
          shutdownRequests.ShutdownRequested();
        });
    }

    [NotNull] public IProperty<ProductStartVerdict> ProductCanBeStartedVerdict { get; } = new Property<ProductStartVerdict>("ProductCanBeStartedVerdict", ProductStartVerdict.Undecided);
  }

  public enum ProductStartVerdict { Undecided, Positive, NegativeTemporary, NegativePermanent }

  public static class ProductStartVerdictEx
  {
    public static bool IsNegativePermanent(this ProductStartVerdict verdict) => verdict == ProductStartVerdict.NegativePermanent;
  }
}
