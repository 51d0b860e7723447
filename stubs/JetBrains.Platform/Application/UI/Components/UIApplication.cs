// Stand-in for the platform's UI application component.
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Application;

namespace JetBrains.Application.UI.Components
{
  [ShellComponent]
  public class UIApplication : IUIApplication
  {
    public UIApplication([NotNull] IWindowBranding windowBranding) { WindowBranding = windowBranding; }

    public IWindowBranding WindowBranding { get; }
  }
}
