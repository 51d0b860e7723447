// Stand-in for the platform's application host: the running program, named after its entry assembly.
using JetBrains.Application.Environment.Components;

namespace JetBrains.Application
{
  [ShellComponent]
  public class ApplicationHost : IApplicationHost
  {
    public HostProductInfo HostProductInfo { get; } = new HostProductInfo(ProductSettingsLocation.ProductName.Replace(" ", "").Replace(".", ""));
  }
}
