// Stand-in for the platform's UI application component.
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Application;

namespace JetBrains.Application.UI.Components
{
  [ShellComponent]
  public class UIApplication : IUIApplication
  {
    public UIApplication([NotNull] IWindowBranding windowBranding, [CanBeNull] IFontsManager theming = null)
    {
      WindowBranding = windowBranding;
      Theming = theming;
    }

    public IWindowBranding WindowBranding { get; }

    public IFontsManager Theming { get; }
  }
}
