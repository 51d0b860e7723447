// Stand-in for the platform's culture context component: the culture context that resource lookups follow; none is set here.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.I18n
{
  public static class CultureContextComponent
  {
    /// <summary>The current culture context; it stays unset, so lookups answer with their keys.</summary>
    [NotNull] public static readonly IProperty<CultureContext> Instance = new Property<CultureContext>("CultureContextComponent.Instance");
  }
}
