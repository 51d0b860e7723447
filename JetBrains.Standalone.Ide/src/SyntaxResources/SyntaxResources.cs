using System.IO;

namespace JetBrains.Standalone.TextControl.Services.Syntax.SyntaxResources
{
  /// <summary>
  /// The language definitions that ship in this assembly, one stream per language.
  /// </summary>
  public static class SyntaxResources
  {
    public static Stream CSharp { get { return Load("CSharp"); } }

    public static Stream Html { get { return Load("Html"); } }

    public static Stream VB { get { return Load("VB"); } }

    public static Stream Xaml { get { return Load("Xaml"); } }

    public static Stream Xml { get { return Load("Xml"); } }

    private static Stream Load(string name)
    {
      return typeof(SyntaxResources).Assembly.GetManifestResourceStream("SyntaxResources." + name + ".langdef");
    }
  }
}
