// Stand-in for the platform's strings of external sources: the texts that the program shows, a placeholder for each value its caller formats.
namespace JetBrains.ReSharper.ExternalSources.Resources
{
  public static class Strings
  {
    public static string AdvancedSymbolsOptions_Button_Text => "Advanced symbol options...";
    public static string AllFiles__Text => "All files ({0})";
  }
}
