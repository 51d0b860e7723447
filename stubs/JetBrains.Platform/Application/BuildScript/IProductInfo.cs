// Stand-in for the platform's product information: the company and product names.
namespace JetBrains.Application.BuildScript
{
  public interface IProductInfo
  {
    string CompanyName { get; }
    string ProductPresentableName { get; }
  }
}
