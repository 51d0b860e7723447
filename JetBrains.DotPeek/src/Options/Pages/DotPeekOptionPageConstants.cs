/*
 * Shared WPF Thickness values used as margins for option pages and their check boxes.
 */
using System.Windows;

namespace JetBrains.DotPeek.Options.Pages
{
  public static class DotPeekOptionPageConstants
  {
    public static readonly Thickness PageMargin = new Thickness(10, 10, 0, 0);
    public static readonly Thickness CheckBoxMargin = new Thickness(8, 4, 0, 4);
  }
}
