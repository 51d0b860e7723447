// Stand-in for the platform's kinds of what a usages search finds.
using System;

namespace JetBrains.ReSharper.Psi.Search
{
  [Flags]
  public enum SearchPattern
  {
    FIND_USAGES = 1
  }
}
