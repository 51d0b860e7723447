// Stand-in for the platform's WPF element helpers.
using System;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.UI.Avalon
{
  public static class UIElementEx
  {
    /// <summary>Adds the handler of the routed event for as long as the lifetime lasts.</summary>
    public static void PushHandler([NotNull] this UIElement element, [NotNull] Lifetime lifetime, [NotNull] RoutedEvent routedEvent, [NotNull] Delegate handler, bool handledEventsToo)
      => lifetime.AddBracket(() => element.AddHandler(routedEvent, handler, handledEventsToo), () => element.RemoveHandler(routedEvent, handler));

    /// <summary>The point in the element's coordinates, or null when the element is not shown.</summary>
    public static Point? TryPointFromScreen([NotNull] this UIElement element, Point screen)
      => PresentationSource.FromVisual(element) == null ? (Point?) null : element.PointFromScreen(screen);

    /// <summary>Adds the element as the panel's last child.</summary>
    public static void AddChild([NotNull] this Panel panel, [NotNull] UIElement child) => panel.Children.Add(child);
  }
}
