// Stand-in for the platform's registry of the languages that the code model knows.
using JetBrains.Application;

namespace JetBrains.ReSharper.Psi
{
  [ShellComponent]
  public class LanguageManager
  {
  }
}
