// Stand-in for the platform's filter of components that others override: a component whose subclass is in the list too gives way to it.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Components
{
  public static class ComponentsEx
  {
    [NotNull]
    public static IList<T> FilterOverriddenComponents<T>([NotNull] this IList<T> components)
      => components.Where(c => !components.Any(other => other.GetType().IsSubclassOf(c.GetType()))).ToList();
  }
}
