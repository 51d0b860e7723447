// Stand-in for the platform's feature strings; with no resource table each text is its key.
namespace JetBrains.PsiFeatures.UIInteractive.Features.Resources
{
  public static class Strings
  {
    public static string PathMustBeANonEmptyString_Text => nameof(PathMustBeANonEmptyString_Text);
    public static string InvalidCharacter_AtPosition__Text => nameof(InvalidCharacter_AtPosition__Text);
    public static string PathIsRelative_Text => nameof(PathIsRelative_Text);
    public static string InvalidPathFormat_Text => nameof(InvalidPathFormat_Text);
    public static string FileDoesNotExist_Text => nameof(FileDoesNotExist_Text);
  }
}
