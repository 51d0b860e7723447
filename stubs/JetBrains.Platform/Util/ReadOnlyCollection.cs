// Stand-in for the platform's read-only list.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public class ReadOnlyCollection<T> : System.Collections.ObjectModel.ReadOnlyCollection<T>
  {
    public ReadOnlyCollection([NotNull] IList<T> list) : base(list) { }
  }
}
