// Stand-in for the platform's container of feature parts, which the context navigation providers are handed.
namespace JetBrains.Application
{
  public interface IFeaturePartsContainer
  {
  }
}
