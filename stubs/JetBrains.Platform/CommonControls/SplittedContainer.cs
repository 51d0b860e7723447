// Stand-in for the platform's split container: two captioned panels and the splitter between them.
using System;
using DevExpress.XtraEditors;

namespace JetBrains.CommonControls
{
  public class SplittedContainer : System.Windows.Forms.Control
  {
    public bool Horizontal { get; set; }

    public SplitPanelVisibility PanelVisibility { get; set; }

    public SplitFixedPanel FixedPanel { get; set; }

    public int SplitterPosition { get; set; }

    public SplittedContainerPanel Panel1 { get; } = new SplittedContainerPanel();

    public SplittedContainerPanel Panel2 { get; } = new SplittedContainerPanel();

    public event EventHandler SplitterPositionChanged;
  }
}
