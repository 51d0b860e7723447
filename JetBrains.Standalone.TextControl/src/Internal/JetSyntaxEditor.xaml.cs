/*
 * A syntax editor subclass whose context menu opening and closing overrides leave out the base
 * handling, plus a converter that negates booleans in both directions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace JetBrains.Standalone.TextControl.Internal
{
  public partial class JetSyntaxEditor : SyntaxEditor
  {
    public JetSyntaxEditor()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The empty body means the base opening behaviour never runs for this editor.
    /// </summary>
    protected override void OnContextMenuOpening(ContextMenuEventArgs e)
    {
      // Taken out smart tag, so it does not popup when showing hover.
    }

    protected override void OnContextMenuClosing(ContextMenuEventArgs e)
    {
    }
  }

  /// <summary>
  /// Both directions apply the same negation; a null value throws NullReferenceException on
  /// unboxing, and a non-bool value throws InvalidCastException.
  /// </summary>
  public class BooleanInvertor: IValueConverter
  {
    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return !(bool)value;
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return !(bool)value;
    }
  }
}
