// Stand-in for the platform's navigation point: a place the user can be taken to.
namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public interface INavigationPoint
  {
  }
}
