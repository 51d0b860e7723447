// Stand-in for the platform's root of the options pages tree.
using JetBrains.Application.UI.Options.OptionsDialog;

namespace JetBrains.Application.UI.Options.OptionPages
{
  public class RootOptionsPage : AEmptyOptionsPage
  {
  }
}
