// Stand-in for the platform's grid helpers.
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;

namespace JetBrains.UI.Avalon.Controls
{
  public static class GridEx
  {
    /// <summary>Adds a row of the height ("*", a number, or null for auto) holding the child.</summary>
    public static void AddRowChild([NotNull] this Grid grid, [CanBeNull] string height, [NotNull] UIElement child)
    {
      var length = height == null ? GridLength.Auto : (GridLength) new GridLengthConverter().ConvertFromInvariantString(height);
      grid.RowDefinitions.Add(new RowDefinition { Height = length });
      Grid.SetRow(child, grid.RowDefinitions.Count - 1);
      grid.Children.Add(child);
    }
  }
}
