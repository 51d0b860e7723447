// Stand-in for the platform's default set behind a rangeable container: the items in the order they came.
using System;
using System.Collections.Generic;

namespace JetBrains.TextControl.Data
{
  public class DefaultRangeableSet<T> : List<T> where T : IRangeable
  {
    public static readonly Func<DefaultRangeableSet<T>> Factory = () => new DefaultRangeableSet<T>();
  }
}
