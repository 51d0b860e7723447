// Stand-in for the platform's collection that does not change once made; the component host hands one of the components of a type.
using System.Collections.Generic;

namespace JetBrains.Util
{
  public interface IImmutableEnumerable<out T> : IEnumerable<T>
  {
  }
}
