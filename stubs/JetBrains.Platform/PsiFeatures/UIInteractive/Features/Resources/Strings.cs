// Stand-in for the platform's feature strings: the texts that the program shows, a placeholder for each value its caller formats.
namespace JetBrains.PsiFeatures.UIInteractive.Features.Resources
{
  public static class Strings
  {
    public static string PathMustBeANonEmptyString_Text => "Path must be a non-empty string";
    public static string InvalidCharacter_AtPosition__Text => "Invalid character '{0}' at position {1}";
    public static string PathIsRelative_Text => "Path is relative";
    public static string InvalidPathFormat_Text => "Invalid path format";
    public static string FileDoesNotExist_Text => "File does not exist";
  }
}
