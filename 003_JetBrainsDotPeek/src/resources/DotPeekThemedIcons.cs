using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.DotPeek.Resources
{
  /// <summary>
  /// The program's themed icons; the images themselves are missing, so each is a blank placeholder.
  /// </summary>
  public sealed class DotPeekThemedIcons
  {
    private const string DotPeekThemedIconsPath = "dotPeek;component/resources/ThemedIcons.DotPeek.Generated.Xaml";

    public sealed class ServerStop : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(DotPeekThemedIconsPath, 0, "ServerStop");
    }

    public sealed class SymbolServer : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(DotPeekThemedIconsPath, 1, "SymbolServer");
    }
  }
}
