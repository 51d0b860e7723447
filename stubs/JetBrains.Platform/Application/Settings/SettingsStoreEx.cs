// Stand-in for the platform's settings-store extensions: the later form of a live settings property.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;

namespace JetBrains.Application.Settings
{
  public static class SettingsStoreEx
  {
    [NotNull]
    public static IProperty<TValue> GetValueProperty2<TKey, TValue>([NotNull] this IContextBoundSettingsStore store, [NotNull] Lifetime lifetime,
      [NotNull] Expression<Func<TKey, TValue>> entry, [NotNull] ApartmentForNotifications apartment)
      => store.GetValueProperty(lifetime, entry);

    /// <summary>The value of an entry of an indexed key; the stand-in's keys have no index.</summary>
    public static TValue GetValue<TKey, TValue>([NotNull] this IContextBoundSettingsStore store, [NotNull] Expression<Func<TKey, TValue>> entry, [CanBeNull] IDictionary<string, object> keyIndices)
      => store.GetValue(entry);
  }
}
