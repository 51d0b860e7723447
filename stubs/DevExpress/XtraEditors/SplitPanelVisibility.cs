// Stand-in for the DevExpress choice of the panels of a split container that are shown.
namespace DevExpress.XtraEditors
{
  public enum SplitPanelVisibility { Both, Panel1, Panel2 }
}
