// Stand-in for the platform's application host: what the running product is.
using JetBrains.Annotations;

namespace JetBrains.Application
{
  public interface IApplicationHost
  {
    [NotNull] HostProductInfo HostProductInfo { get; }
  }
}
