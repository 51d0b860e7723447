// Stand-in for the platform's resource keys of the accent brushes of a theme.
namespace JetBrains.UI.Theming
{
  public static class AccentBrushKeys
  {
    public static readonly object BackgroundKey = "AccentBrushKeys.Background";

    public static readonly object ForegroundKey = "AccentBrushKeys.Foreground";
  }
}
