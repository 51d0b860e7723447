/*
 * A WPF value converter that negates a boolean in both directions.
 */
using System;
using System.Windows.Data;

namespace JetBrains.Standalone.TextControl.TextControl.Internal {
    public class BooleanInvertor : IValueConverter {
        /// <summary>
        /// The value is unboxed straight to bool, so a null or non-boolean value throws instead of
        /// being converted.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return !(bool)value;
        }
    }
}
