// Stand-in for the platform's settings context of the options dialog: the pages read the settings store through it, and what they write
// is kept in the context, read back from there, until the dialog's OK commits it to the store (Cancel drops it with the context).
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options
{
  public class OptionsSettingsSmartContext : IContextBoundSettingsStoreLive
  {
    private readonly IContextBoundSettingsStoreLive myStore;
    [CanBeNull] private readonly SettingsStore myDefaults;
    /// <summary>The entries written through the context, by key, in the order first written: the value read and the write that commits it.</summary>
    private readonly Dictionary<string, KeyValuePair<object, Action>> myChanges = new Dictionary<string, KeyValuePair<object, Action>>();
    private readonly Signal<string> myChanged = new Signal<string>("OptionsSettingsSmartContext.Changed");

    public OptionsSettingsSmartContext([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
    {
      myStore = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
      myDefaults = settingsStore as SettingsStore;
    }

    [NotNull] public SettingsSchema Schema { get; } = new SettingsSchema();

    public TValue GetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry)
      => myChanges.TryGetValue(SettingsStore.GetEntry(entry).Key, out var change) ? (TValue) change.Key : myStore.GetValue(entry);

    public void SetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry, TValue value) => Change(entry, value, () => myStore.SetValue(entry, value));

    /// <summary>The entry reads as its default until the reset is committed.</summary>
    public void ResetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry)
      => Change(entry, myDefaults != null ? myDefaults.GetDefaultValue(entry) : myStore.GetValue(entry), () => myStore.ResetValue(entry));

    private void Change<TKey, TValue>(Expression<Func<TKey, TValue>> entry, TValue value, Action commit)
    {
      var key = SettingsStore.GetEntry(entry).Key;
      myChanges[key] = new KeyValuePair<object, Action>(value, commit);
      myChanged.Fire(key);
    }

    /// <summary>Writes what the pages changed to the settings store.</summary>
    public void Commit()
    {
      var changes = new List<KeyValuePair<object, Action>>(myChanges.Values);
      foreach (var change in changes) change.Value();
      myChanges.Clear();
    }

    /// <summary>
    /// Follows the entry as the context reads it (the store's value until the context changes it, so a change in the store is read
    /// again while the context has none); a change of the property is written to the context.
    /// </summary>
    public IProperty<TValue> GetValueProperty<TKey, TValue>(Lifetime lifetime, Expression<Func<TKey, TValue>> entry)
    {
      var key = SettingsStore.GetEntry(entry).Key;
      myStore.GetValueProperty(lifetime, entry).Change.Advise_NoAcknowledgement(lifetime, args => { if (!myChanges.ContainsKey(key)) myChanged.Fire(key); });
      return SettingsStore.FollowEntry(lifetime, key, () => GetValue(entry), value => SetValue(entry, value), myChanged);
    }

    /// <summary>Keeps the property and the entry in step both ways while the lifetime lasts.</summary>
    public void SetBinding<TKey, TValue>([NotNull] Lifetime lifetime, [NotNull] Expression<Func<TKey, TValue>> entry, [NotNull] IProperty<TValue> property)
    {
      var setting = GetValueProperty(lifetime, entry);
      property.Value = setting.Value;
      property.Change.Advise(lifetime, args => { if (args.HasNew) setting.Value = args.New; });
      setting.Change.Advise(lifetime, args => { if (args.HasNew) property.Value = args.New; });
    }
  }
}
