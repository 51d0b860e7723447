// Stand-in for the platform's text form of a dialog position: "x,y,width,height" in the invariant culture.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace JetBrains.UI.Settings
{
  public class OwnedDialogPositionConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (!(value is string text)) return base.ConvertFrom(context, culture, value);
      var parts = text.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
      if (parts.Length != 4) throw new FormatException("A dialog position is x,y,width,height: " + text);
      return new OwnedDialogPosition(new PointRelativeToMainWindow { Value = new Vector(parts[0], parts[1]) }, new Size(parts[2], parts[3]));
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType != typeof(string) || !(value is OwnedDialogPosition position)) return base.ConvertTo(context, culture, value, destinationType);
      return string.Join(",", new[] { position.CenterLocation.Value.X, position.CenterLocation.Value.Y, position.Size.Width, position.Size.Height }
        .Select(v => v.ToString(CultureInfo.InvariantCulture)));
    }
  }
}
