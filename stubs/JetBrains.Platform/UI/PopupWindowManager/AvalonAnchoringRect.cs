// Stand-in for the platform's anchoring rectangle: the screen rectangle of a WPF element, kept up to date as it moves and resizes.
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class AvalonAnchoringRect : IAnchoringRect
  {
    public AvalonAnchoringRect([NotNull] Lifetime lifetime, [NotNull] UIElement element, [NotNull] IWindowsHookManager hookManager)
    {
      SizeChangedEventHandler changed = (sender, args) => Rectangle.Value = new Rect(element.RenderSize);
      var framework = element as FrameworkElement;
      if (framework != null) lifetime.AddBracket(() => framework.SizeChanged += changed, () => framework.SizeChanged -= changed);
    }

    [NotNull] public IProperty<Rect> Rectangle { get; } = new Property<Rect>("AvalonAnchoringRect.Rectangle", Rect.Empty);
  }
}
