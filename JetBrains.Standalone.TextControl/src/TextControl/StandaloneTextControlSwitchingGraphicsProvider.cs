using JetBrains.Application;
using JetBrains.TextControl.Graphics;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// Gives each WinForms text control its drawing; the standalone shell draws them all in one way.
  /// </summary>
  [ShellComponent]
  public class StandaloneTextControlSwitchingGraphicsProvider
  {
    public IEditorGraphicsProvider CreateGraphicsProvider()
    {
      return new GraphicsProvider();
    }

    private class GraphicsProvider : IEditorGraphicsProvider
    {
    }
  }
}
