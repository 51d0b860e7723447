// Stand-in for the platform's shared empty lists.
using System.Collections.Generic;

namespace JetBrains.Util
{
  public static class EmptyList<T>
  {
    public static readonly IList<T> InstanceList = new T[0];

    public static readonly IList<T> Instance = InstanceList;
  }
}
