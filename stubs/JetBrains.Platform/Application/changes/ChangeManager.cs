// Stand-in for the platform's change manager: a change of a provider reaches each provider registered as depending on it, whose own change goes on in turn.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;

namespace JetBrains.Application.changes
{
  [ShellComponent]
  public class ChangeManager
  {
    private readonly List<IChangeProvider> myProviders = new List<IChangeProvider>();
    private readonly List<KeyValuePair<IChangeProvider, IChangeProvider>> myDependencies = new List<KeyValuePair<IChangeProvider, IChangeProvider>>();

    public void RegisterChangeProvider(Lifetime lifetime, IChangeProvider provider)
    {
      myProviders.Add(provider);
      lifetime.AddAction(() => myProviders.Remove(provider));
    }

    /// <summary>The dependent hears of each change of the provider that it depends on.</summary>
    public void AddDependency(Lifetime lifetime, IChangeProvider dependent, IChangeProvider provider)
    {
      var pair = new KeyValuePair<IChangeProvider, IChangeProvider>(dependent, provider);
      myDependencies.Add(pair);
      lifetime.AddAction(() => myDependencies.Remove(pair));
    }

    public void OnProviderChanged(IChangeProvider provider, object change)
    {
      if (provider == null || change == null) return;
      var map = new ChangeMap();
      map.Changes[provider] = change;
      Propagate(map, provider);
      Changed2.Fire(map);
    }

    /// <summary>Each round of changes, after it has reached every dependent.</summary>
    [NotNull] public Signal<IChangeMap> Changed2 { get; } = new Signal<IChangeMap>("ChangeManager.Changed2");

    private void Propagate(ChangeMap map, IChangeProvider changed)
    {
      foreach (var pair in myDependencies.ToArray())
      {
        if (pair.Value != changed || map.Changes.ContainsKey(pair.Key) || !myProviders.Contains(pair.Key)) continue;
        var change = pair.Key.Execute(map);
        if (change == null) continue;
        map.Changes[pair.Key] = change;
        Propagate(map, pair.Key);
      }
    }

    private class ChangeMap : IChangeMap
    {
      public readonly Dictionary<IChangeProvider, object> Changes = new Dictionary<IChangeProvider, object>();

      public T GetChange<T>(IChangeProvider provider) where T : class => Changes.TryGetValue(provider, out var change) ? change as T : null;
    }
  }
}
