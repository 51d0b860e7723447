// Stand-in for the platform's observable collection helpers.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DataFlow
{
  public static class CollectionEventsEx
  {
    /// <summary>The handler gets each item there now and each one added, with a lifetime that ends when the item is removed.</summary>
    public static void ForEachItem<T>([NotNull] this ICollectionEvents<T> collection, [NotNull] Lifetime lifetime, [NotNull] Action<Lifetime, T> handler)
    {
      var lifetimes = new Dictionary<T, LifetimeDefinition>();
      Action<T> added = item =>
      {
        var definition = Lifetimes.Define(lifetime, "Item");
        lifetimes[item] = definition;
        handler(definition.Lifetime, item);
      };
      collection.AddRemove.Advise(lifetime, args =>
      {
        if (args.IsAdding) added(args.Value);
        else if (lifetimes.TryGetValue(args.Value, out var definition))
        {
          lifetimes.Remove(args.Value);
          definition.Terminate();
        }
      });
      foreach (var item in collection) added(item);
    }

    public static void LogChanges<T>([NotNull] this ICollectionEvents<T> collection, [NotNull] Lifetime lifetime, [NotNull] ILogger logger)
      => collection.AddRemove.Advise(lifetime, args => logger.Verbose("{0} {1}", args.IsAdding ? "Added" : "Removed", args.Value));
  }
}
