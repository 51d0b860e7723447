// Stand-in for the platform's binding of a method's parameters to components.
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Application.Components
{
  public static class ComponentContainerEx
  {
    /// <summary>A value for each parameter of the method, taken from the container as a constructor's would be.</summary>
    [NotNull]
    public static object[] BindMethodParameters([NotNull] this MethodBase method, [NotNull] IComponentContainer container)
      => method.GetParameters().Select(p => ((ComponentContainer) container).ResolveParameter(p, method.DeclaringType)).ToArray();
  }
}
