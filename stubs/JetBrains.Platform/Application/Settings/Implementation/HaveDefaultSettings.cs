// Stand-in for the platform's built-in settings layer: the values that InitDefaultSettings sets are handed to the settings store, in the form of its file, as defaults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Util;

namespace JetBrains.Application.Settings.Implementation
{
  public abstract class HaveDefaultSettings : IHaveDefaultSettingsStream
  {
    protected HaveDefaultSettings([NotNull] ISettingsSchema schema, [NotNull] ILogger logger) { }

    public abstract string Name { get; }

    public abstract void InitDefaultSettings([NotNull] ISettingsStorageMountPoint mountPoint);

    /// <summary>
    /// The index argument is ignored in this stub, so an indexed value is written under the entry's
    /// plain key, unlike the platform, which writes it under that index.
    /// </summary>
    protected void SetValue<TKey, TValue>([NotNull] ISettingsStorageMountPoint mountPoint, [NotNull] Expression<Func<TKey, TValue>> entry, TValue value,
      [CanBeNull] IDictionary<string, object> index)
      => mountPoint.SetValue(SettingsStore.GetEntry(entry).Key, SettingsStore.ToText(value));

    public Stream GetDefaultSettingsStream(Lifetime lifetime)
    {
      var layer = new Layer();
      InitDefaultSettings(layer);
      var stream = new MemoryStream();
      new XDocument(new XElement("Settings", layer.Values.Select(p => new XElement("Entry", new XAttribute("Key", p.Key), new XAttribute("Value", p.Value ?? ""))))).Save(stream);
      stream.Position = 0;
      return stream;
    }

    private sealed class Layer : ISettingsStorageMountPoint
    {
      public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

      public void SetValue(string key, string value) => Values[key] = value;
    }
  }
}
