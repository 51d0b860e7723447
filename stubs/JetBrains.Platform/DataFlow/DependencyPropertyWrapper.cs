// Stand-in for the platform's wrapper of a WPF dependency property as a property, kept in step both ways while a lifetime lasts.
using System.ComponentModel;
using System.Windows;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public static class DependencyPropertyWrapper
  {
    /// <param name="hasLocalValueConvention">Whether the property starts from the object's local value; the stand-in always reads the current value.</param>
    [NotNull]
    public static IProperty<T> Create<T>([NotNull] Lifetime lifetime, [NotNull] DependencyObject target, [NotNull] DependencyProperty property, bool hasLocalValueConvention)
    {
      var result = new Property<T>(property.Name, (T) target.GetValue(property));
      var descriptor = DependencyPropertyDescriptor.FromProperty(property, target.GetType());
      System.EventHandler changed = (sender, args) => result.Value = (T) target.GetValue(property);
      if (descriptor != null) lifetime.AddBracket(() => descriptor.AddValueChanged(target, changed), () => descriptor.RemoveValueChanged(target, changed));
      result.Change.Advise(lifetime, args => { if (args.HasNew && !Equals(target.GetValue(property), args.New)) target.SetValue(property, args.New); });
      return result;
    }

    /// <summary>The dependency property takes the converted value of the source whenever it changes, while the lifetime lasts.</summary>
    public static void FlowInto<TSource, TValue>([NotNull] IProperty<TSource> source, [NotNull] Lifetime lifetime, [NotNull] DependencyObject target,
      [NotNull] DependencyProperty property, [NotNull] System.Func<TSource, TValue> convert)
      => source.ForEachValue(lifetime, (lt, value) => target.SetValue(property, convert(value)));
  }
}
