// Stand-in for the platform's state of a node being presented.
namespace JetBrains.UI.TreeView
{
  public class PresentationState
  {
    public bool Expanded { get; set; }

    public bool Selected { get; set; }
  }
}
