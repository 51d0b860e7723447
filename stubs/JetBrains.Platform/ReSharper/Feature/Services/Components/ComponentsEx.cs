// Stand-in for the platform's filter of components that others override; no component of this program overrides another.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Components
{
  public static class ComponentsEx
  {
    [NotNull] public static IList<T> FilterOverriddenComponents<T>([NotNull] this IList<T> components) => components;
  }
}
