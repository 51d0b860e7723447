// Stand-in for the platform's strings of external sources; the table is missing, so each text is its key.
namespace JetBrains.ReSharper.ExternalSources.Resources
{
  public static class Strings
  {
    public static string AdvancedSymbolsOptions_Button_Text => nameof(AdvancedSymbolsOptions_Button_Text);
    public static string AllFiles__Text => nameof(AllFiles__Text);
  }
}
