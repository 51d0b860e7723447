// Stand-in for the platform's WPF image of a themed icon.
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.UI.Icons;

namespace JetBrains.Application.UI.Automation
{
  public class ThemedIconViewImage : Image
  {
    public ThemedIconViewImage([NotNull] IconId icon) { Icon = icon; }

    [NotNull] public IconId Icon { get; }
  }
}
