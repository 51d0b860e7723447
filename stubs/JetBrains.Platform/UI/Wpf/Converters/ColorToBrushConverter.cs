// Stand-in for the platform's WPF converter of a colour into a solid brush.
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace JetBrains.UI.Wpf.Converters
{
  public class ColorToBrushConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is Color color ? new SolidColorBrush(color) : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (value as SolidColorBrush)?.Color;
  }
}
