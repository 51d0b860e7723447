// Stand-in for the platform's panel of a split container, with its caption.
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace JetBrains.CommonControls
{
  public class SplittedContainerPanel : PanelControl
  {
    public int MinSize { get; set; }

    public bool ShowCaption { get; set; }

    public Locations CaptionLocation { get; set; }

    public IPresentableItem PresentableItem { get; set; }
  }
}
