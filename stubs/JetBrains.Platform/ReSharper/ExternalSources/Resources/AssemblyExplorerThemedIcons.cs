// Stand-in for the platform's themed icons of the Assembly Explorer; the images are blank here.
using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.ReSharper.ExternalSources.Resources
{
  public sealed class AssemblyExplorerThemedIcons
  {
    public sealed class Produce : CompiledIconClass
    {
      public static readonly IconId Id = new CompiledIconId("AssemblyExplorerThemedIcons", 0, "Produce");
    }
  }
}
