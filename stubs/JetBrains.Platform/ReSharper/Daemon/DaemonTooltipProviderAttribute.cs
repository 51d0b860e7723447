// Stand-in for the platform's mark that names the tooltip provider of a highlighting class.
using System;

namespace JetBrains.ReSharper.Daemon
{
  [AttributeUsage(AttributeTargets.Class)]
  public class DaemonTooltipProviderAttribute : Attribute
  {
    public DaemonTooltipProviderAttribute(Type providerType)
    {
    }
  }
}
