// Stand-in for the platform's hash map: a dictionary.
using System.Collections.Generic;

namespace JetBrains.Util
{
  public class HashMap<TKey, TValue> : Dictionary<TKey, TValue>
  {
  }
}
