// Stand-in for the platform's keyboard shortcut schemes: one instance per scheme, named as the settings store it.
using JetBrains.Annotations;

namespace JetBrains.Application.Shortcuts
{
  public sealed class ShortcutScheme
  {
    public static readonly ShortcutScheme NotSet = new ShortcutScheme(nameof(NotSet));
    public static readonly ShortcutScheme None = new ShortcutScheme(nameof(None));
    public static readonly ShortcutScheme VS = new ShortcutScheme(nameof(VS));
    public static readonly ShortcutScheme Idea = new ShortcutScheme(nameof(Idea));

    private readonly string myName;

    private ShortcutScheme(string name) { myName = name; }

    /// <summary>The scheme of the stored name; a name of no scheme is no scheme set.</summary>
    [NotNull]
    public static ShortcutScheme Parse([CanBeNull] string name)
    {
      foreach (var scheme in new[] { None, VS, Idea })
        if (scheme.myName == name) return scheme;
      return NotSet;
    }

    public override string ToString() => myName;
  }
}
