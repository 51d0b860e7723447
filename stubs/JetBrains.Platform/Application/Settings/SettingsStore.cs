// Stand-in for the platform's settings store: typed keys with defaults from their attributes, kept in one XML file in the user's settings folder;
// an indexed entry (a dictionary of strings) keeps each of its values as an entry of its own, under the entry's key and its index.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Environment.Components;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Settings
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class SettingsKeyAttribute : Attribute
  {
    public SettingsKeyAttribute([CanBeNull] Type parent, [NotNull] string description) { Parent = parent; Description = description; }
    public SettingsKeyAttribute([CanBeNull] Type parent, [NotNull] Type resourceType, [NotNull] string resourceName) { Parent = parent; Description = resourceName; }

    [CanBeNull] public Type Parent { get; }
    [NotNull] public string Description { get; }
  }

  [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
  public sealed class SettingsEntryAttribute : Attribute
  {
    public SettingsEntryAttribute([CanBeNull] object defaultValue, [NotNull] string description) { DefaultValue = defaultValue; Description = description; }
    public SettingsEntryAttribute([CanBeNull] object defaultValue, [NotNull] Type resourceType, [NotNull] string resourceName) { DefaultValue = defaultValue; Description = resourceName; }

    [CanBeNull] public object DefaultValue { get; }
    [NotNull] public string Description { get; }
  }

  /// <summary>Where settings are read and written; the stand-in has one layer for the whole application.</summary>
  public sealed class ContextRange
  {
    private ContextRange() { }

    [NotNull] public static readonly ContextRange ApplicationWide = new ContextRange();

    /// <summary>The settings as seen from a data context, such as a solution's.</summary>
    [NotNull] public static ContextRange Smart<TContext>([CanBeNull] TContext context) => ApplicationWide;
  }

  public interface IContextBoundSettingsStore
  {
    TValue GetValue<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry);

    void SetValue<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry, TValue value);

    void ResetValue<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry);

    /// <summary>A property kept in step with the entry both ways while the lifetime lasts.</summary>
    [NotNull] IProperty<TValue> GetValueProperty<TKey, TValue>([NotNull] Lifetime lifetime, [NotNull] Expression<Func<TKey, TValue>> entry);
  }

  public interface IContextBoundSettingsStoreLive : IContextBoundSettingsStore
  {
  }

  public interface ISettingsStore
  {
    [NotNull] IContextBoundSettingsStoreLive BindToContextLive([NotNull] Lifetime lifetime, [NotNull] ContextRange range);

    [NotNull] IContextBoundSettingsStore BindToContextTransient([NotNull] ContextRange range);
  }

  [ShellComponent]
  public class SettingsStore : ISettingsStore, IContextBoundSettingsStoreLive
  {
    private readonly object myLock = new object();
    /// <summary>Stores of one process that share the file write it one at a time.</summary>
    private static readonly object ourFileLock = new object();
    private readonly Dictionary<string, string> myValues = new Dictionary<string, string>();
    private readonly Dictionary<string, object> myDefaults = new Dictionary<string, object>();
    private readonly Signal<string> myChanged = new Signal<string>("SettingsStore.Changed");

    public SettingsStore([NotNull] ProductSettingsLocation location) : this(Lifetime.Eternal, location, new IHaveDefaultSettingsStream[0]) { }

    public SettingsStore([NotNull] Lifetime lifetime, [NotNull] ProductSettingsLocation location, [NotNull] IEnumerable<IHaveDefaultSettingsStream> defaultLayers)
    {
      FilePath = location.GetUserSettingsRoamingDir().Combine("GlobalSettingsStorage.xml");
      foreach (var layer in defaultLayers)
        ReadDefaultLayer(lifetime, layer);
      if (!FilePath.ExistsFile) return;
      try
      {
        XDocument document;
        lock (ourFileLock) document = XDocument.Load(FilePath.FullPath);
        foreach (var element in document.Root.Elements("Entry"))
          myValues[(string) element.Attribute("Key")] = (string) element.Attribute("Value");
      }
      catch (Exception ex)
      {
        Logger.LogException("Settings file " + FilePath + " could not be read", ex);
      }
    }

    /// <summary>A layer of defaults that the program ships, in the form of the settings file; a layer that can't be read is left out.</summary>
    private void ReadDefaultLayer(Lifetime lifetime, IHaveDefaultSettingsStream layer)
    {
      try
      {
        var stream = layer.GetDefaultSettingsStream(lifetime);
        if (stream == null) return;
        foreach (var element in XDocument.Load(stream).Root.Elements("Entry"))
          myDefaults[(string) element.Attribute("Key")] = (string) element.Attribute("Value");
      }
      catch (Exception ex)
      {
        Logger.LogException("Settings layer " + layer.Name + " could not be read", ex);
      }
    }

    /// <summary>The file that holds the values that differ from their defaults.</summary>
    [NotNull] public FileSystemPath FilePath { get; }

    public IContextBoundSettingsStoreLive BindToContextLive(Lifetime lifetime, ContextRange range) => this;

    public IContextBoundSettingsStore BindToContextTransient(ContextRange range) => this;

    /// <summary>A default of a settings layer that the program defines, which wins over the entry's attribute.</summary>
    public void SetDefaultValue<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry, TValue value)
    {
      lock (myLock) myDefaults[GetEntry(entry).Key] = value;
    }

    public TValue GetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry)
    {
      var info = GetEntry(entry);
      string text;
      lock (myLock)
      {
        if (typeof(TValue) == typeof(IDictionary<string, string>))
          return (TValue) (object) myValues.Where(p => IsOf(p.Key, info.Key)).ToDictionary(p => p.Key.Substring(info.Key.Length + 1, p.Key.Length - info.Key.Length - 2), p => p.Value);
        if (myValues.TryGetValue(info.Key, out text))
        {
          try { return (TValue) FromText(text, typeof(TValue)); }
          catch (Exception ex) { Logger.LogException("Setting " + info.Key + " has a bad value", ex); }
        }
      }
      return GetDefaultValue(entry);
    }

    /// <summary>What the entry reads once reset: the default of a settings layer, else that of the entry's attribute.</summary>
    public TValue GetDefaultValue<TKey, TValue>([NotNull] Expression<Func<TKey, TValue>> entry)
    {
      var info = GetEntry(entry);
      object layerDefault;
      lock (myLock)
        if (myDefaults.TryGetValue(info.Key, out layerDefault)) return layerDefault is string layerText && typeof(TValue) != typeof(string) ? (TValue) FromText(layerText, typeof(TValue)) : (TValue) layerDefault;
      return (TValue) Convert(info.Attribute?.DefaultValue, typeof(TValue));
    }

    public void SetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry, TValue value)
    {
      var key = GetEntry(entry).Key;
      lock (myLock)
      {
        var stored = value is IDictionary<string, string> indexed ? indexed.ToDictionary(p => key + "[" + p.Key + "]", p => p.Value)
          : new Dictionary<string, string> { { key, ToText(value) } };
        var before = myValues.Keys.Where(k => IsOf(k, key)).ToList();
        if (before.Count == stored.Count && stored.All(p => myValues.TryGetValue(p.Key, out var text) && text == p.Value)) return;
        foreach (var old in before) myValues.Remove(old);
        foreach (var pair in stored) myValues[pair.Key] = pair.Value;
        Save();
      }
      myChanged.Fire(key);
    }

    public void ResetValue<TKey, TValue>(Expression<Func<TKey, TValue>> entry)
    {
      var key = GetEntry(entry).Key;
      lock (myLock)
      {
        var before = myValues.Keys.Where(k => IsOf(k, key)).ToList();
        if (before.Count == 0) return;
        foreach (var old in before) myValues.Remove(old);
        Save();
      }
      myChanged.Fire(key);
    }

    public IProperty<TValue> GetValueProperty<TKey, TValue>(Lifetime lifetime, Expression<Func<TKey, TValue>> entry)
      => FollowEntry(lifetime, GetEntry(entry).Key, () => GetValue(entry), value => SetValue(entry, value), myChanged);

    /// <summary>
    /// A property of what the entry reads, read again each time the signal names the entry's key; a change of the property is
    /// written, but a value read is not written back: a reset entry stays reset.
    /// </summary>
    [NotNull]
    internal static IProperty<TValue> FollowEntry<TValue>([NotNull] Lifetime lifetime, [NotNull] string key, [NotNull] Func<TValue> read, [NotNull] Action<TValue> write,
      [NotNull] ISignal<string> changed)
    {
      var property = new Property<TValue>(key, read());
      var reading = false;
      property.Change.Advise_NoAcknowledgement(lifetime, args => { if (args.HasNew && !reading) write(args.New); });
      changed.Advise(lifetime, changedKey =>
      {
        if (changedKey != key) return;
        reading = true;
        try { property.Value = read(); }
        finally { reading = false; }
      });
      return property;
    }

    /// <summary>True for the file's entry of the key, or of one of its indices.</summary>
    private static bool IsOf([NotNull] string fileKey, [NotNull] string key)
      => fileKey == key || fileKey.Length > key.Length + 1 && fileKey.StartsWith(key + "[", StringComparison.Ordinal) && fileKey.EndsWith("]", StringComparison.Ordinal);

    private void Save()
    {
      var document = new XDocument(new XElement("Settings",
        myValues.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => new XElement("Entry", new XAttribute("Key", p.Key), new XAttribute("Value", p.Value ?? "")))));
      FilePath.Directory.CreateDirectory();
      lock (ourFileLock) document.Save(FilePath.FullPath);
    }

    internal class EntryInfo
    {
      public string Key;
      public SettingsEntryAttribute Attribute;
    }

    internal static EntryInfo GetEntry(LambdaExpression entry)
    {
      var body = entry.Body is UnaryExpression unary ? unary.Operand : entry.Body;
      var member = (body as MemberExpression)?.Member;
      if (member == null) throw new ArgumentException("A settings entry is a field or property of its key: " + entry, nameof(entry));
      return new EntryInfo
      {
        Key = entry.Parameters[0].Type.FullName + "." + member.Name,
        Attribute = member.GetCustomAttributes(typeof(SettingsEntryAttribute), false).OfType<SettingsEntryAttribute>().FirstOrDefault()
      };
    }

    internal static string ToText(object value)
    {
      if (value == null) return null;
      return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
    }

    internal static object FromText(string text, Type type)
    {
      if (text == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
      if (type == typeof(FileSystemPath)) return FileSystemPath.TryParse(text);
      return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
    }

    private static object Convert(object value, Type type)
    {
      if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
      if (type.IsInstanceOfType(value)) return value;
      if (value is string text) return FromText(text, type);
      if (type.IsEnum) return Enum.ToObject(type, value);
      return System.Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
    }
  }
}
