// Stand-in for the platform's shortcut manager of the older action API.
using JetBrains.Application.Shortcuts;

namespace JetBrains.ActionManagement
{
  public interface IShortcutManager
  {
    ShortcutScheme CurrentScheme { get; }
  }
}
