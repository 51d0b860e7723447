using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using JetBrains.Application.Components;
using JetBrains.DataFlow;
using JetBrains.Util;
using NUnit.Framework;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
  public class ServerObjectCache
  {
    private static volatile ServerObjectCache instance;

    private IComponentContainer myComponentContainer;

    private ServerObjectCache(IComponentContainer cc)
    {
      myComponentContainer = cc;
    }

    public static ServerObjectCache GetInstance(IComponentContainer cc)
    {
      if (instance == null)
      {
        lock (syncRoot)
        {
          if (instance == null)
            instance = new ServerObjectCache(cc);
        }
      }

      return instance;
    }

    private HashMap<string, Pair<object, LifetimeDefinition>> objectCache = new HashMap<string, Pair<object, LifetimeDefinition>>();
    private HashSet<string> withsiteCache = new HashSet<string>();

    public void DropObjectFromCache(string objectGuid)
    {
      if (objectCache.ContainsKey(objectGuid))
      {
        objectCache[objectGuid].Second.Terminate();
        objectCache.Remove(objectGuid);
      }
    }

    private static string GetKey(System.Type type, object[] ctorParameters)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(type.FullName);
      if (ctorParameters != null)
      {
        foreach (object obj in ctorParameters)
        {
          sb.Append("@");
          sb.Append(obj ?? "<null>");
        }
      }
      return sb.ToString();
    }

    public object InstantiateTypeOrGetCached(System.Type type, object[] ctorParameters)
    {
      string key = GetKey(type, ctorParameters);

      if (objectCache.ContainsKey(key))
      {
        var cachedObject = objectCache[key].First;

        if (cachedObject != null && type.IsInstanceOfType(cachedObject))
          return cachedObject;
      }

      if (System.Linq.Enumerable.Any(System.Linq.Enumerable.Cast<TestFixtureAttribute>(type.GetCustomAttributes(typeof(TestFixtureAttribute), true))))
      {
        // new fixture instantiated - drop all previously created and cached fixtures and objects
        // fixture attribute is necessary because there are inner closures inside test methods and closure
        // instantiation doesn't require cache invalidation

        // drop all keys - but only in server, because this is cache key for each call,
        // and this is not passed into server - this cache key is used in the runner only
        var keys = objectCache.Keys.ToArray();
        foreach (string key1 in keys)
          DropObjectFromCache(key1);
      }

      ConstructorInfo ctorInfo;
      if (ctorParameters == null)
      {
        ctorInfo = type.GetConstructor (EmptyArray<System.Type>.Instance);
        if (ctorInfo == null)
          throw new System.InvalidOperationException(string.Format("Could not find the default ctor in type {0}", type.AssemblyQualifiedName));
      }

      var newClass = ctorParameters == null ? System.Activator.CreateInstance(type) : System.Activator.CreateInstance(type, ctorParameters);
      var lifetimeDef = Lifetimes.Define();

      ITestWithSite newClassWithSite = newClass as ITestWithSite;

      if (newClassWithSite == null && type.IsClosureForLambdaCallingStaticMethodsOnly() && !objectCache.ContainsKey(key))
      {
        var compatibleParents = objectCache.Values.Where(a => type.DeclaringType.IsInstanceOfType(a.First)).AsArray();
        if (!compatibleParents.Any())
        {
          // lambda-closure need ComponentContainer in Site, so if there is no appropriate parent - create and init it
          var instance = System.Activator.CreateInstance(type.DeclaringType);
          newClassWithSite = instance as ITestWithSite;
        }
      }

      if (newClassWithSite != null)
      {
        // SetSite must be called once - to prevent double-call exception - we check each type site be set
        string keynewClassWithSite = newClassWithSite.GetType().FullName;
        if (!withsiteCache.Contains(keynewClassWithSite))
        {
          newClassWithSite.SetSite(lifetimeDef.Lifetime, myComponentContainer);
          withsiteCache.Add(lifetimeDef.Lifetime, keynewClassWithSite);
        }
      }

      objectCache.Add(key, Pair.Of(newClass, lifetimeDef));

      return newClass;
    }

    static object syncRoot = new object();
  }
}
