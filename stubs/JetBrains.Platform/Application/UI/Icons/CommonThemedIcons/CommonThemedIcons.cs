// Stand-in for the platform's common themed icons; the images are blank here.
using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.Application.UI.Icons.CommonThemedIcons
{
  public sealed class CommonThemedIcons
  {
    public sealed class Unpin : CompiledIconClass
    {
    }

    public sealed class Refresh : CompiledIconClass
    {
    }

    public sealed class Copy16x16 : CompiledIconClass
    {
      public static readonly IconId Id = new CompiledIconId("CommonThemedIcons", 0, "Copy16x16");
    }

    public sealed class Backward : CompiledIconClass
    {
      public static readonly IconId Id = new CompiledIconId("CommonThemedIcons", 0, "Backward");
    }

    public sealed class Forward : CompiledIconClass
    {
      public static readonly IconId Id = new CompiledIconId("CommonThemedIcons", 0, "Forward");
    }

    public sealed class Question : CompiledIconClass
    {
      public static readonly IconId Id = new CompiledIconId("CommonThemedIcons", 0, "Question");
    }
  }
}
