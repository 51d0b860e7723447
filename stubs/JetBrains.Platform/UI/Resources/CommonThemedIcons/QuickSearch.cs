// Stand-in for the platform's Quick Search icon (a blank placeholder).
using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.UI.Resources.CommonThemedIcons
{
  public static class QuickSearch
  {
    public static readonly IconId Id = new CompiledIconId("CommonThemedIcons", 0, "QuickSearch");
  }
}
