// Stand-in for the platform's hash set.
using System.Collections.Generic;

namespace JetBrains.Util
{
  public class JetHashSet<T> : HashSet<T>
  {
  }
}
