// Stand-in for the platform's UI application: what the program's windows share, such as their branding.
using JetBrains.Application.BuildScript.Application;

namespace JetBrains.Application.UI.Components
{
  public interface IUIApplication
  {
    IWindowBranding WindowBranding { get; }

    /// <summary>The fonts of the running theme.</summary>
    IFontsManager Theming { get; }
  }
}
