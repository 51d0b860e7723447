// Stand-in for the platform's chaining of containers: a container that asks another for what it lacks.
using JetBrains.Annotations;

namespace JetBrains.Application.Components
{
  public static class DelegatingContainer
  {
    public static void ChainTo([NotNull] ComponentContainer container, [NotNull] IComponentContainer parent) => container.ChainTo((ComponentContainer) parent);
  }
}
