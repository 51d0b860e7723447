// Stand-in for the platform's switch of usage statistics: a product's component says whether they are on, its code, its built-in metadata and how often they would be sent (nothing is sent here).
using System.IO;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.UsageStatistics.FUS
{
  public abstract class StatisticsActivator
  {
    public abstract bool IsActive { get; }

    [NotNull] public abstract string ProductCode { get; }

    [CanBeNull] public virtual Stream GetBuiltInMetadataStream([NotNull] Lifetime lifetime, [NotNull] string recorderId) => null;

    public virtual long? GetOverridenSendFrequencyMs([NotNull] string recorderId) => null;
  }
}
