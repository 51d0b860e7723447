// Stand-in for the platform's observable collection: a collection that signals each item added or removed.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public interface ICollectionEvents<T> : ICollection<T>
  {
    [NotNull] ISignal<AddRemoveIndexEventArgs<T>> AddRemove { get; }
  }
}
