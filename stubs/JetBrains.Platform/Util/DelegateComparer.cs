// Stand-in for the platform's comparer made of a function.
using System;
using System.Collections;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public class DelegateComparer : IComparer
  {
    private readonly Func<object, object, int> myCompare;

    public DelegateComparer([NotNull] Func<object, object, int> compare) { myCompare = compare; }

    public int Compare(object x, object y) => myCompare(x, y);
  }
}
