// Stand-in for the platform's read-only list.
using System.Collections.Generic;

namespace JetBrains.DataStructures
{
  public interface IJetReadOnlyList<out T> : IReadOnlyList<T>
  {
  }
}
