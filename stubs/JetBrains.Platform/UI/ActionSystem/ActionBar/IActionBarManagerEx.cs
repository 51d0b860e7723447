// Stand-in for the platform's helpers of action bars.
using System.Windows;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.UI.ActionSystem.ActionBar
{
  public static class IActionBarManagerEx
  {
    public static void Update([NotNull] IActionBar actionBar) => actionBar.Update();

    /// <summary>The toolbar of the action group for the control; the stand-in builds none.</summary>
    [CanBeNull]
    public static UIElement CreateActionBarForAvalonControl([NotNull] this IActionBarManager manager, [NotNull] Lifetime lifetime, [NotNull] string actionGroupId, [NotNull] UIElement control) => null;
  }
}
