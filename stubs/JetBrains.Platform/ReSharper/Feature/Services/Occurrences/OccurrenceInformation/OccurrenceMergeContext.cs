// Stand-in for the platform's key under which equal search results are merged.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Occurrences.OccurrenceInformation
{
  public class OccurrenceMergeContext
  {
    public OccurrenceMergeContext([NotNull] object key) { Key = key; }

    [NotNull] public object Key { get; }

    /// <summary>The context of an occurrence that merges with none.</summary>
    [NotNull] public static readonly OccurrenceMergeContext Empty = new OccurrenceMergeContext(new object());
  }
}
