// Stand-in for the platform's description of a standalone product for the update checks, which make no request here.
using JetBrains.Annotations;

namespace JetBrains.Application.Updates
{
  public class StandaloneUpdatesDescriptor
  {
    public StandaloneUpdatesDescriptor([NotNull] ProductDetails product) { Product = product; }

    [NotNull] public ProductDetails Product { get; }

    public virtual bool LicenseRequired => true;
  }
}
