// Stand-in for the platform's tracker of a window's rectangle on the screen; the stand-in sets no hooks, so it holds the bounds it was made with.
using System.Drawing;
using JetBrains.Annotations;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DataFlow;
using JetBrains.UI.Application;

namespace JetBrains.UI
{
  public class WindowAnchoringRect
  {
    public WindowAnchoringRect([NotNull] Lifetime lifetime, [NotNull] IMainWindow window, [NotNull] IWindowsHookManager hookManager)
    {
      Rectangle = new Property<Rectangle>(lifetime, "WindowAnchoringRect.Rectangle", window.GetBounds());
    }

    [NotNull] public IProperty<Rectangle> Rectangle { get; }
  }
}
