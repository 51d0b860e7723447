/*
 * Defines one nested class per themed icon, each naming its image by the shared XAML resource
 * path, a numeric index and a name. Each class states that triple twice, in its CompiledIconClass
 * attribute and in a static IconId field read as TypeName.Id. Indices 0 through 6 are each used
 * once, in an order unrelated to declaration order.
 */
using JetBrains.UI.Icons.CompiledIcons;
using JetBrains.UI.Icons;

namespace JetBrains.DotPeek.Resources
{
  public sealed class DotPeekPngThemedIcons
  {
    /// <summary>
    /// Resource path shared by every icon below, so changing it moves all seven lookups at once.
    /// </summary>
    private const string DotPeekPngIconsThemedIconsXamlPath = "dotPeek;component/resources/DotPeekPngIcons/ThemedIcons.DotPeekPng.Generated.Xaml";

    public DotPeekPngThemedIcons()
    {
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 1, "AssemblyExplorerOpenFromGac")]
    public sealed class AssemblyExplorerOpenFromGac : CompiledIconClass 
    {
      /// <summary>
      /// Path, index and name here must match the attribute above, or the attribute and Id would
      /// point at different entries.
      /// </summary>
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 1, "AssemblyExplorerOpenFromGac");
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 5, "Decompiler")]
    public sealed class Decompiler : CompiledIconClass 
    {
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 5, "Decompiler");
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 6, "DotPeekEnvironmentGeneral")]
    public sealed class DotPeekEnvironmentGeneral : CompiledIconClass 
    {
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 6, "DotPeekEnvironmentGeneral");
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 2, "DotPeekEnvironmentPlugins")]
    public sealed class DotPeekEnvironmentPlugins : CompiledIconClass 
    {
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 2, "DotPeekEnvironmentPlugins");
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 3, "DotPeekEnvironmentViewer")]
    public sealed class DotPeekEnvironmentViewer : CompiledIconClass 
    {
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 3, "DotPeekEnvironmentViewer");
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 4, "DotPeekEnvironmentWebProxy")]
    public sealed class DotPeekEnvironmentWebProxy : CompiledIconClass 
    {
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 4, "DotPeekEnvironmentWebProxy");
    }

    [CompiledIconClass(DotPeekPngIconsThemedIconsXamlPath, 0, "DotPeekInternal")]
    public sealed class DotPeekInternal : CompiledIconClass 
    {
      /// <summary>
      /// Index 0 is declared last, so a new icon needs the next unused index, 7, not its position
      /// in the file.
      /// </summary>
      public static IconId Id = new CompiledIconId(DotPeekPngIconsThemedIconsXamlPath, 0, "DotPeekInternal");
    }
  }
}
