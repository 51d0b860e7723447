// Stand-in for the platform's settings schema: it gives the indexed entries of settings keys.
using System;
using System.Linq.Expressions;
using JetBrains.Annotations;

namespace JetBrains.Application.Settings
{
  [ShellComponent]
  public class SettingsSchema : ISettingsSchema
  {
    [NotNull]
    public SettingsIndexedEntry GetIndexedEntry<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry)
      => new SettingsIndexedEntry(entry);
  }
}
