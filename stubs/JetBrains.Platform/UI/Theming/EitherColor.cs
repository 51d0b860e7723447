// Stand-in for the platform's colour of either UI framework.
using System.Windows.Media;

namespace JetBrains.UI.Theming
{
  public class EitherColor
  {
    public EitherColor(Color color) { WpfColor = color; }

    public Color WpfColor { get; }
  }
}
