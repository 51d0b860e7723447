/*
 * Adapts one BinaryStructRow for WPF binding. The constructor formats the row's name, type,
 * offset, value and description once and stores them in dependency properties that the table cells
 * bind to. After that the properties are plain storage, so the row is not read again.
 */
using System;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.UI;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyProperties.Pages
{
  public class BinaryStructRowObject : DependencyObject
  {
    public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register("PropertyName", typeof (string), typeof (BinaryStructRowObject));
    /// <summary>
    /// Registered under the name "RowType" to match the CLR property, while the field is named
    /// RowTypeNameProperty. Cells bind through the field, so the two names don't need to agree.
    /// </summary>
    public static readonly DependencyProperty RowTypeNameProperty = DependencyProperty.Register("RowType", typeof (string), typeof (BinaryStructRowObject));
    public static readonly DependencyProperty OffsetProperty = DependencyProperty.Register("Offset", typeof(string), typeof(BinaryStructRowObject));
    /// <summary>
    /// Typed as object so whatever the value presentation returns can be stored as it is. The text
    /// cell shows it through the binding's conversion to text.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof (object), typeof (BinaryStructRowObject));
    public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof (string), typeof (BinaryStructRowObject));

    public BinaryStructRowObject([NotNull] BinaryStructRow row)
    {
      if (row == null)
        throw new ArgumentNullException("row");

      PropertyName = row.Name;
      RowType = row.Type;
      // The offset is shown as hex with at least four digits. For example, 60 becomes "0x003C" and
      // 70000 becomes "0x11170".
      Offset = $"0x{row.Offset:X4}";
      Value = row.GetBinaryStructRowValuePresentation();
      // A row without a description shows an empty cell rather than null.
      Description = row.TryPresentDescription() ?? string.Empty;
    }

    public string PropertyName
    {
      get { return (string) GetValue(PropertyNameProperty); }
      set { SetValue(PropertyNameProperty, value); }
    }

    public string RowType
    {
      get { return (string) GetValue(RowTypeNameProperty); }
      set { SetValue(RowTypeNameProperty, value); }
    }

    public string Offset
    {
      get { return (string) GetValue(OffsetProperty); }
      set { SetValue(OffsetProperty, value); }
    }

    public object Value
    {
      get { return GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }

    public string Description
    {
      get { return (string) GetValue(DescriptionProperty); }
      set { SetValue(DescriptionProperty, value); }
    }
  }
}
