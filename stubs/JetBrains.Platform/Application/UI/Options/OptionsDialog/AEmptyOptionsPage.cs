// Stand-in for the platform's options page without rows, a parent of other pages.
namespace JetBrains.Application.UI.Options.OptionsDialog
{
  public class AEmptyOptionsPage : IOptionsPage
  {
    public bool OnOk() => true;
  }
}
