// Stand-in for Actipro's property grid: shows the properties of the selected object, a row each (category, name, value),
// as its type describes them; its callers show it read-only and without the summary, and so does it.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace ActiproSoftware.Windows.Controls.PropertyGrid
{
  public class PropertyGrid : ListView
  {
    private object mySelectedObject;

    public PropertyGrid()
    {
      var view = new GridView();
      foreach (var column in new[] { "Category", "Name", "Value" })
        view.Columns.Add(new GridViewColumn { Header = column, DisplayMemberBinding = new Binding(column) });
      View = view;
    }

    public object SelectedObject
    {
      get { return mySelectedObject; }
      set
      {
        mySelectedObject = value;
        ItemsSource = value == null ? null : TypeDescriptor.GetProperties(value).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable)
          .OrderBy(p => p.Category).Select(p => new Row { Category = p.Category, Name = p.DisplayName, Value = ValueText(p, value) }).ToList();
      }
    }

    public bool IsSummaryVisible { get; set; }
    public bool IsReadOnly { get; set; }

    private static string ValueText(PropertyDescriptor property, object instance)
    {
      try { return property.Converter.ConvertToString(property.GetValue(instance)); }
      catch (Exception e) { return e.Message; }
    }

    public class Row
    {
      public string Category { get; set; }
      public string Name { get; set; }
      public string Value { get; set; }
    }
  }
}
