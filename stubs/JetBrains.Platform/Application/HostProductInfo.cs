// Stand-in for the platform's product information of the host.
using JetBrains.Annotations;

namespace JetBrains.Application
{
  public class HostProductInfo
  {
    public HostProductInfo([NotNull] string productTechnicalName) { ProductTechnicalName = productTechnicalName; }

    /// <summary>The product's name without spaces, as used in ids.</summary>
    [NotNull] public string ProductTechnicalName { get; }
  }
}
