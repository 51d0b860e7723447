// Stand-in for the platform's WPF binding helpers.
using System.Windows;
using System.Windows.Data;
using JetBrains.Annotations;

namespace JetBrains.UI.Extensions
{
  public static class BindingEx
  {
    public static void Bind([NotNull] this FrameworkElement element, [NotNull] DependencyProperty property, [NotNull] BindingBase binding)
      => element.SetBinding(property, binding);
  }
}
