// Stand-in for the platform's indexed settings entry: an entry that holds a value per index.
using JetBrains.Annotations;

namespace JetBrains.Application.Settings
{
  public class SettingsIndexedEntry
  {
    public SettingsIndexedEntry([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }
  }
}
