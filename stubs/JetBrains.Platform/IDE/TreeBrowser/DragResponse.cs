// Stand-in for the platform's answer of a tree to something dragged over it.
using System.Windows.Forms;

namespace JetBrains.IDE.TreeBrowser
{
  public class DragResponse
  {
    public DragDropEffects BeforeEffects { get; set; }
    public DragDropEffects AfterEffects { get; set; }
  }
}
