// Stand-in for the platform's indexed settings entry: an entry that holds a value per index.
using System.Linq.Expressions;
using JetBrains.Annotations;

namespace JetBrains.Application.Settings
{
  public class SettingsIndexedEntry
  {
    public SettingsIndexedEntry([NotNull] LambdaExpression entry) { Entry = entry; }

    /// <summary>The entry of its settings key, as the store reads and writes it.</summary>
    [NotNull] public LambdaExpression Entry { get; }
  }
}
