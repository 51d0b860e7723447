/*
 * Gives pages a two-column Property/Value table. PropertyGridAssemblyPropertyPageBase adds the
 * columns, and subclasses return ProperyValueData rows from GetData. Each row holds a name and any
 * value in dependency properties that the cells bind to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.UI.Extensions;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  public abstract class PropertyGridAssemblyPropertyPageBase : AssemblyPropertyPageBase
  {
    protected override void AddColumns(GridViewColumnCollection columns)
    {
      // Both columns bind ProperyValueData properties, so GetData must return rows of that type
      // for the cells to find their values.
      columns.Add(CreateColumn("Property", 80, ProperyValueData.PropertyNameProperty));
      columns.Add(CreateColumn("Value", 400, ProperyValueData.ValueProperty));
    }
  }

  public class ProperyValueData : DependencyObject
  {
    public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register("PropertyName", typeof(string), typeof(ProperyValueData));
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(ProperyValueData));

    /// <summary>
    /// The name is required. The value may be null or any object, such as the strings and DateTime
    /// values the general page passes.
    /// </summary>
    public ProperyValueData([NotNull] string propertyName, object value)
    {
      if (propertyName == null) throw new ArgumentNullException("propertyName");
      PropertyName = propertyName;
      Value = value;
    }

    public string PropertyName
    {
      get { return (string) GetValue(PropertyNameProperty); }
      set { SetValue(PropertyNameProperty, value); }
    }

    public object Value
    {
      get { return GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }
  }
}
