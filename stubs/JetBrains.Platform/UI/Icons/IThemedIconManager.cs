// Stand-in for the platform's themed icon manager: the live image of an icon id in the current theme.
using JetBrains.Annotations;

namespace JetBrains.UI.Icons
{
  public interface IThemedIconManager
  {
    [NotNull] ThemedIcons Icons { get; }
  }
}
