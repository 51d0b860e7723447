// Stand-in for the platform's context of one goto search.
namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI
{
  public class GotoContext
  {
  }
}
