// Stand-in for Actipro's syntax language: its services by type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Implementation
{
  public class SyntaxLanguage : ISyntaxLanguage
  {
    private readonly Dictionary<Type, object> myServices = new Dictionary<Type, object>();

    public SyntaxLanguage(string key) { Key = key; }

    public string Key { get; }

    public void RegisterService<T>(T service) where T : class => myServices[typeof(T)] = service;

    /// <summary>The service registered under the type, else the first one of that type.</summary>
    public T GetService<T>() where T : class =>
      myServices.TryGetValue(typeof(T), out var service) ? (T) service : myServices.Values.OfType<T>().FirstOrDefault();
  }
}
