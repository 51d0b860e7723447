// Stand-in for the platform's mark of a search result that navigates by itself.
namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public interface INavigatable
  {
  }
}
