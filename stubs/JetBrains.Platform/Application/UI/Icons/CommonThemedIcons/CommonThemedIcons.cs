// Stand-in for the platform's common themed icons; the images are blank here.
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.Application.UI.Icons.CommonThemedIcons
{
  public sealed class CommonThemedIcons
  {
    public sealed class Unpin : CompiledIconClass
    {
    }
  }
}
