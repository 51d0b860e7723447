// Stand-in for the platform's colour keys of the completion lookup.
namespace JetBrains.UI.Components.Theming
{
  public enum LookupThemeColor
  {
    LookupWindowBackground,
    LookupWindowBorder,
    LookupItemBackground,
    LookupItemForeground,
    LookupItemBorder,
    LookupSelectedItemBackground,
    LookupSelectedItemForeground,
    LookupSelectedItemBorder,
    LookupHoverItemBackground,
    LookupHoverItemForeground,
    LookupHoverItemBorder,
    LookupMatchedTextForeground,
    NewItemColor
  }
}
