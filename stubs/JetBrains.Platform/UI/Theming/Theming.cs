// Stand-in for the platform's theming of WPF controls: the stand-in's controls keep their own look.
using JetBrains.Application;

namespace JetBrains.UI.Theming
{
  [ShellComponent]
  public class Theming : ITheming
  {
  }
}
