// Stand-in for the platform's view of an automation: renders it as a WPF element, itself or through a renderer that also takes a component;
// the view of an automation is the class marked [View] in the automation's assembly that renders its type, or a control of its own markup
// that is the automation's IView.
using System;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Automation
{
  public abstract class ViewControl<TAutomation> : AutomationView
  {
    [CanBeNull] private readonly Renderer myRenderer;

    protected ViewControl() { }

    protected ViewControl([NotNull] Renderer renderer) { myRenderer = renderer; }

    [NotNull] protected virtual UIElement OnRenderView([NotNull] Lifetime lifetime, [NotNull] TAutomation automation) => myRenderer.Render(lifetime, automation);

    protected override UIElement RenderAutomation(Lifetime lifetime, object automation) => OnRenderView(lifetime, (TAutomation) automation);

    public sealed class Renderer
    {
      private readonly Func<Lifetime, TAutomation, UIElement> myRender;

      private Renderer([NotNull] Func<Lifetime, TAutomation, UIElement> render) { myRender = render; }

      [NotNull] internal UIElement Render([NotNull] Lifetime lifetime, [NotNull] TAutomation automation) => myRender(lifetime, automation);

      /// <summary>Renders with the shell's component of the given type.</summary>
      [NotNull]
      public static Renderer From<TComponent>([NotNull] Func<Lifetime, TAutomation, TComponent, UIElement> render) where TComponent : class
        => new Renderer((lifetime, automation) => render(lifetime, automation, ReSharper.Resources.Shell.Shell.Instance.GetComponent<TComponent>()));
    }
  }

  public abstract class AutomationView
  {
    [NotNull] protected abstract UIElement RenderAutomation([NotNull] Lifetime lifetime, [NotNull] object automation);

    [NotNull]
    public static UIElement Render([NotNull] Lifetime lifetime, [NotNull] object automation)
    {
      var viewOf = typeof(ViewControl<>).MakeGenericType(automation.GetType());
      var views = automation.GetType().Assembly.GetTypes().Where(type => type.IsDefined(typeof(ViewAttribute), false)).ToList();
      var view = views.FirstOrDefault(viewOf.IsAssignableFrom);
      if (view != null) return ((AutomationView) Activator.CreateInstance(view)).RenderAutomation(lifetime, automation);
      // A view of its own markup shows the automation as its data context.
      var element = (FrameworkElement) Activator.CreateInstance(views.First(typeof(IView<>).MakeGenericType(automation.GetType()).IsAssignableFrom));
      element.DataContext = automation;
      return element;
    }
  }
}
