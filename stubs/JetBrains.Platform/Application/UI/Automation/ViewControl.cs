// Stand-in for the platform's view of an automation: renders it as a WPF element.
using System.Windows;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Automation
{
  public abstract class ViewControl<TAutomation>
  {
    [NotNull] protected abstract UIElement OnRenderView([NotNull] Lifetime lifetime, [NotNull] TAutomation automation);
  }
}
