// Stand-in for the platform's indent style of formatted code.
namespace JetBrains.ReSharper.Psi.Format
{
  public enum IndentStyle
  {
    Tab,
    Spaces
  }
}
