// Stand-in for the platform's icon theme aspect: one named icon set.
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Icons
{
  public class IconThemeAspect
  {
    public IconThemeAspect([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }

    public override string ToString() => Name;
  }
}
