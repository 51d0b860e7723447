// Stand-in for the platform's window branding: the company and product names and the icon that the program's windows show.
using System.Windows;

namespace JetBrains.Application.BuildScript.Application
{
  public interface IWindowBranding
  {
    string CompanyName { get; }

    string ProductDisplayName { get; }

    void SetIconWpf(Window window);
  }
}
