// Stand-in for the platform's holder of user data kept on an object.
using System;
using System.Collections.Generic;

namespace JetBrains.Util
{
  public class UserDataHolder
  {
    private readonly Dictionary<object, object> myData = new Dictionary<object, object>();

    public T GetOrCreateData<T>(Key<T> key, Func<T> create) where T : class
    {
      lock (myData)
      {
        if (!myData.TryGetValue(key, out var value))
          myData[key] = value = create();
        return (T) value;
      }
    }
  }
}
