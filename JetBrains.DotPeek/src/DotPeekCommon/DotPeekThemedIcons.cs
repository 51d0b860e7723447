/*
 * Declares eighteen themed icon ids as nested classes. Each class puts the same resource path,
 * index and name both on its attribute and into its static Id field. Callers refer to an icon
 * through that Id.
 */
using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.DotPeekCommon.Resources
{
  /// <summary>
  /// The program's themed icons. The XAML resource that would hold their images is not in the checkout,
  /// so each id names a blank placeholder.
  /// </summary>
  public sealed class DotPeekThemedIcons
  {
    /// <summary>
    /// Every attribute and every Id below uses this one path. It has the WPF
    /// "assembly;component/path" form, so any change must keep that form.
    /// </summary>
    private const string ThemedIconsXamlPath = "DotPeekCommon;component/Resources/ThemedIcons.DotPeek.Generated.Xaml";

    /// <summary>
    /// For each icon, the index and name on the attribute must match the ones passed to
    /// CompiledIconId in its Id field. Indices run from 0 upward, in the case-insensitive
    /// alphabetical order of the names.
    /// </summary>
    [CompiledIconClass(ThemedIconsXamlPath, 0, "Clr")]
    public sealed class Clr : CompiledIconClass
    {
      /// <summary>
      /// Built from the shared path plus this icon's index 0 and the name "Clr".
      /// </summary>
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 0, "Clr");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 1, "DotPeekGeneral")]
    public sealed class DotPeekGeneral : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 1, "DotPeekGeneral");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 2, "FindWindow")]
    public sealed class FindWindow : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 2, "FindWindow");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 3, "HideCompilerCode")]
    public sealed class HideCompilerCode : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 3, "HideCompilerCode");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 4, "HideIDs")]
    public sealed class HideIDs : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 4, "HideIDs");
    }

    /// <summary>
    /// NativeModule and NativeProcess take the adjacent indices 5 and 6.
    /// </summary>
    [CompiledIconClass(ThemedIconsXamlPath, 5, "NativeModule")]
    public sealed class NativeModule : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 5, "NativeModule");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 6, "NativeProcess")]
    public sealed class NativeProcess : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 6, "NativeProcess");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 7, "ProcessExplorer")]
    public sealed class ProcessExplorer : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 7, "ProcessExplorer");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 8, "ProcessHierarchy")]
    public sealed class ProcessHierarchy : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 8, "ProcessHierarchy");
    }

    /// <summary>
    /// ServerStart and ServerStop (9, 10) are a different pair from SymbolServerStart and
    /// SymbolServerStop (14, 15).
    /// </summary>
    [CompiledIconClass(ThemedIconsXamlPath, 9, "ServerStart")]
    public sealed class ServerStart : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 9, "ServerStart");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 10, "ServerStop")]
    public sealed class ServerStop : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 10, "ServerStop");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 11, "ShowCompilerCode")]
    public sealed class ShowCompilerCode : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 11, "ShowCompilerCode");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 12, "ShowIDs")]
    public sealed class ShowIDs : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 12, "ShowIDs");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 13, "SymbolServer")]
    public sealed class SymbolServer : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 13, "SymbolServer");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 14, "SymbolServerStart")]
    public sealed class SymbolServerStart : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 14, "SymbolServerStart");
    }

    [CompiledIconClass(ThemedIconsXamlPath, 15, "SymbolServerStop")]
    public sealed class SymbolServerStop : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 15, "SymbolServerStop");
    }

    /// <summary>
    /// "Viewer" sorts before "ViewLog" because the order ignores case, so it takes index 16.
    /// </summary>
    [CompiledIconClass(ThemedIconsXamlPath, 16, "Viewer")]
    public sealed class Viewer : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 16, "Viewer");
    }

    /// <summary>
    /// This is the last entry, so the indices cover 0 through 17 with no gap. A new icon added here
    /// would take index 18.
    /// </summary>
    [CompiledIconClass(ThemedIconsXamlPath, 17, "ViewLog")]
    public sealed class ViewLog : CompiledIconClass
    {
      public static IconId Id = new CompiledIconId(ThemedIconsXamlPath, 17, "ViewLog");
    }
  }
}
