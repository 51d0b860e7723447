// Stand-in for the platform's settings context of the options dialog: the pages read and write the settings store through it.
using System;
using System.Linq.Expressions;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options
{
  public class OptionsSettingsSmartContext : IContextBoundSettingsStoreLive
  {
    private readonly IContextBoundSettingsStoreLive myStore;

    public OptionsSettingsSmartContext([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore)
    {
      myStore = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
    }

    [NotNull] public SettingsSchema Schema { get; } = new SettingsSchema();

    public TValue GetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry) => myStore.GetValue(entry);

    public void SetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry, TValue value) => myStore.SetValue(entry, value);

    public void ResetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry) => myStore.ResetValue(entry);

    public IProperty<TValue> GetValueProperty<TKey, TValue>(Lifetime lifetime, Expression<Func<TKey, TValue>> entry) => myStore.GetValueProperty(lifetime, entry);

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
