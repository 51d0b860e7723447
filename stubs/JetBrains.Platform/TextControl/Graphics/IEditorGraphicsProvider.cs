// Stand-in for the platform's drawing of the WinForms text control.
namespace JetBrains.TextControl.Graphics
{
  public interface IEditorGraphicsProvider
  {
  }
}
