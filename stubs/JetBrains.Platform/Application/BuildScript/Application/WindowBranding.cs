// Stand-in for the platform's window branding component: the names from the running program's assembly; no icon.
using System.Reflection;
using System.Windows;
using JetBrains.Application.Environment.Components;

namespace JetBrains.Application.BuildScript.Application
{
  [ShellComponent]
  public class WindowBranding : IWindowBranding
  {
    private static Assembly Program => Assembly.GetEntryAssembly() ?? typeof(WindowBranding).Assembly;

    public string CompanyName => Program.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? "";

    public string ProductDisplayName => Program.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? ProductSettingsLocation.ProductName;

    /// <summary>The program's icon is a blank placeholder: the window keeps its own.</summary>
    public void SetIconWpf(Window window) { }
  }
}
