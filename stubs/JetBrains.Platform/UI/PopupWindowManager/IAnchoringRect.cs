// Stand-in for the platform's rectangle on screen that a popup anchors to.
using System.Windows;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public interface IAnchoringRect
  {
    IProperty<Rect> Rectangle { get; }
  }
}
