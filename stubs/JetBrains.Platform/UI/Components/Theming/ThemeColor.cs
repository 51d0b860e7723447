// Stand-in for the platform's theme colour ids.
using JetBrains.Annotations;

namespace JetBrains.UI.Components.Theming
{
  public sealed class ThemeColor
  {
    private ThemeColor([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }

    public static readonly ThemeColor ActiProDockSiteBackground = new ThemeColor("ActiProDockSiteBackground");

    public override string ToString() => Name;
  }
}
