// Stand-in for the platform's themed icon: its image as a live property; a blank placeholder here.
using System.Windows.Media;
using JetBrains.DataFlow;

namespace JetBrains.UI.Icons
{
  public class ThemedIcon
  {
    public IProperty<ImageSource> LiveImageSource { get; } = new Property<ImageSource>("ThemedIcon.LiveImageSource", null);
  }
}
