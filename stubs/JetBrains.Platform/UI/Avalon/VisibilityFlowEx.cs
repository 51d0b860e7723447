// Stand-in for the platform's flows of a property into a WPF element's visibility.
using System.Windows;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.UI.Avalon
{
  public static class VisibilityFlowEx
  {
    /// <summary>Visible while the property is true, collapsed while false.</summary>
    public static void FlowIntoVisibility([NotNull] this IProperty<bool> property, [NotNull] Lifetime lifetime, [NotNull] UIElement element)
      => property.Advise(lifetime, visible => element.Visibility = visible ? Visibility.Visible : Visibility.Collapsed);
  }
}
