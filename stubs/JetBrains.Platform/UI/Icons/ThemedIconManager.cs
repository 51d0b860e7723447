// Stand-in for the platform's themed icon manager: the icons of every id are blank placeholders here.
using JetBrains.Application;

namespace JetBrains.UI.Icons
{
  [ShellComponent]
  public class ThemedIconManager : IThemedIconManager
  {
    public ThemedIcons Icons { get; } = new ThemedIcons();
  }
}
