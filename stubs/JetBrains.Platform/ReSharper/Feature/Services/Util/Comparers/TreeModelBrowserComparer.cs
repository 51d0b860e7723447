// Stand-in for the platform's order of the values in a tree browser: by their text, ignoring case.
using System;
using System.Collections.Generic;

namespace JetBrains.ReSharper.Feature.Services.Util.Comparers
{
  public class TreeModelBrowserComparer : IComparer<object>
  {
    public int Compare(object x, object y) => string.Compare(x?.ToString(), y?.ToString(), StringComparison.OrdinalIgnoreCase);
  }
}
