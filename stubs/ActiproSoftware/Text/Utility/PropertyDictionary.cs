// Stand-in for Actipro's properties that the users of a document or view keep on it, by key.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Utility
{
  public class PropertyDictionary : Dictionary<object, object>
  {
    public bool TryGetValue<T>(object key, out T value)
    {
      object found;
      if (TryGetValue(key, out found) && found is T)
      {
        value = (T) found;
        return true;
      }
      value = default(T);
      return false;
    }
  }
}
