// Stand-in for the DevExpress choice of the panel of a split container that keeps its size.
namespace DevExpress.XtraEditors
{
  public enum SplitFixedPanel { None, Panel1, Panel2 }
}
