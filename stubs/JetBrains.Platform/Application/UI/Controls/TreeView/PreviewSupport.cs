// Stand-in for the platform's kinds of code preview in tree views.
namespace JetBrains.Application.UI.Controls.TreeView
{
  public enum PreviewSupport
  {
    None,
    Disabled,
    Enabled,
  }
}
