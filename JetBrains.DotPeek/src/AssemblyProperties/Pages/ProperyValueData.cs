/*
 * A WPF dependency object that pairs a property name with its value for binding in the properties
 * pages. Both members are registered dependency properties, so bindings pick up changes made
 * through the setters. The constructor rejects a null name but accepts a null value.
 */
using System;
using System.Windows;
using JetBrains.Annotations;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  public class ProperyValueData : DependencyObject
  {
    [NotNull]
    public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(
      "PropertyName", typeof (string), typeof (ProperyValueData), new PropertyMetadata(default(string)));

    /// <summary>
    /// Typed as object so that any kind of value can be shown; it defaults to null.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
      "Value", typeof (object), typeof (ProperyValueData), new PropertyMetadata(default(object)));

    public ProperyValueData([NotNull] string propertyName, [CanBeNull] object value)
    {
      if (propertyName == null)
        throw new ArgumentNullException("propertyName");
      PropertyName = propertyName;
      Value = value;
    }

    [NotNull]
    public string PropertyName
    {
      get { return (string) GetValue(PropertyNameProperty); }
      set { SetValue(PropertyNameProperty, value); }
    }

    [CanBeNull]
    public object Value
    {
      get { return GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }
  }
}
