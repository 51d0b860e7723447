// Stand-in for the platform's product defines: the company and product names, from the running program's assembly.
using System.Reflection;
using JetBrains.Application.Environment.Components;

namespace JetBrains.Application
{
  public static class Defines
  {
    private static Assembly Program => Assembly.GetEntryAssembly() ?? typeof(Defines).Assembly;

    public static string CompanyName => Program.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? "";

    public static string ProductName => Program.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? ProductSettingsLocation.ProductName;
  }
}
