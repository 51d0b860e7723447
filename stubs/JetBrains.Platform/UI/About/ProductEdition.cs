// Stand-in for the platform's editions of a product.
namespace JetBrains.UI.About
{
  public enum ProductEdition
  {
  }
}
