// Stand-in for the platform's WPF resources of the main window.
using System.Windows;

namespace JetBrains.UI.Wpf
{
  public interface IPlatformResourceDictionary
  {
    ResourceDictionary PlatformResources { get; }
  }
}
