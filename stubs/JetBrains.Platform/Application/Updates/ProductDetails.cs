// Stand-in for the platform's products known to the update checks: a product by its name.
using JetBrains.Annotations;

namespace JetBrains.Application.Updates
{
  public sealed class ProductDetails
  {
    [NotNull] public static readonly ProductDetails DotPeekStandalone = new ProductDetails("dotPeek");

    private ProductDetails([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }
  }
}
