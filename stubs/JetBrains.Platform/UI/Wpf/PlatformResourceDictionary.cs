// Stand-in for the platform's WPF resources: the dictionary that the main window takes its styles from.
using System.Windows;
using JetBrains.Application;

namespace JetBrains.UI.Wpf
{
  [ShellComponent]
  public class PlatformResourceDictionary : IPlatformResourceDictionary
  {
    public ResourceDictionary PlatformResources { get; } = new ResourceDictionary();
  }
}
