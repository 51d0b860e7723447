// Stand-in for the platform's view of an automation: renders it as a WPF element, itself or through a renderer that also takes a component.
using System;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Automation
{
  public abstract class ViewControl<TAutomation>
  {
    [CanBeNull] private readonly Renderer myRenderer;

    protected ViewControl() { }

    protected ViewControl([NotNull] Renderer renderer) { myRenderer = renderer; }

    [NotNull] protected virtual UIElement OnRenderView([NotNull] Lifetime lifetime, [NotNull] TAutomation automation) => myRenderer.Render(lifetime, automation);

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
}
