// Stand-in for the platform's culture context component: the culture context that resource lookups follow, which the host sets at start.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.I18n
{
  public static class CultureContextComponent
  {
    /// <summary>The current culture context; unset (lookups answer with their keys) until a host starts, and while none runs.</summary>
    [NotNull] public static readonly IProperty<CultureContext> Instance = new Property<CultureContext>("CultureContextComponent.Instance");
  }
}
