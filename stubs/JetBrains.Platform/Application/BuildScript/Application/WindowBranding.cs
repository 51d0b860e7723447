// Stand-in for the platform's window branding component: the product defines' names; no icon.
using System.Windows;

namespace JetBrains.Application.BuildScript.Application
{
  [ShellComponent]
  public class WindowBranding : IWindowBranding
  {
    public string CompanyName => Defines.CompanyName;

    public string ProductDisplayName => Defines.ProductName;

    /// <summary>The program's icon is a blank placeholder: the window keeps its own.</summary>
    public void SetIconWpf(Window window) { }
  }
}
