// Stand-in for the platform's mark of a provider of .NET platforms: one per shell.
using JetBrains.Application.Parts;

namespace JetBrains.Application
{
  public class PlatformsProviderAttribute : ShellPartAttribute
  {
  }
}
