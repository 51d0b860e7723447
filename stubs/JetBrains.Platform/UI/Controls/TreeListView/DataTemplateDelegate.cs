// Stand-in for the platform's data template made by code: each item gets the element that the factory makes.
using System;
using System.Windows;
using JetBrains.Annotations;

namespace JetBrains.UI.Controls.TreeListView
{
  public class DataTemplateDelegate : DataTemplate
  {
    public DataTemplateDelegate([NotNull] Func<FrameworkElement> factory) { Factory = factory; }

    [NotNull] public Func<FrameworkElement> Factory { get; }
  }
}
