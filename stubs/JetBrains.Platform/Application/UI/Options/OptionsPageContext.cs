// Stand-in for the platform's context that the options dialog hands to the pages it creates.
namespace JetBrains.Application.UI.Options
{
  public class OptionsPageContext
  {
  }
}
