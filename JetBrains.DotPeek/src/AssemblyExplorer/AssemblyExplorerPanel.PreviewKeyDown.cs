using System.Windows.Input;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  public partial class AssemblyExplorerPanel
  {
    /// <summary>
    /// Delete removes the selected nodes, Enter opens the selected one.
    /// </summary>
    private void PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Delete)
      {
        RemoveSelected();
        e.Handled = true;
      }
      else if (e.Key == Key.Enter)
      {
        OpenSelected();
        e.Handled = true;
      }
    }
  }
}
