// Stand-in for the platform's keyboard shortcut schemes.
namespace JetBrains.Application.Shortcuts
{
  public enum ShortcutScheme
  {
    NotSet,
    None,
    VS,
    Idea,
  }
}
