// Stand-in for the platform's product defines: the company and product names recorded in the running program's entry assembly.
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Application
{
  public static class Defines
  {
    private static Assembly Program => Assembly.GetEntryAssembly() ?? typeof(Defines).Assembly;

    [NotNull] public static string CompanyName => Program.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? "";

    [NotNull] public static string ProductName => Program.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? Program.GetName().Name;

    [NotNull] public static string ProductFullName => (CompanyName + " " + ProductName).Trim();
  }
}
