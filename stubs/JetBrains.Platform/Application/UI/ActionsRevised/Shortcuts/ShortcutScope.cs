// Stand-in for the platform's shortcut scopes: where a shortcut works.
namespace JetBrains.Application.UI.ActionsRevised.Shortcuts
{
  public enum ShortcutScope
  {
    Global,
    Main,
    Editor,
  }
}
