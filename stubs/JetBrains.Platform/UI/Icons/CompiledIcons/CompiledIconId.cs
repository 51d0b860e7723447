// Stand-in for the platform's id of an icon compiled into a XAML resource; the image is blank here.
using JetBrains.Annotations;

namespace JetBrains.UI.Icons.CompiledIcons
{
  public sealed class CompiledIconId : IconId
  {
    public CompiledIconId([NotNull] string resourcePath, int index, [NotNull] string name)
    {
      ResourcePath = resourcePath;
      Index = index;
      Name = name;
    }

    [NotNull] public string ResourcePath { get; }
    public int Index { get; }
    [NotNull] public string Name { get; }

    public override string ToString() => Name;
  }
}
