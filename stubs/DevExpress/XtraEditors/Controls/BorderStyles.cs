// Stand-in for the DevExpress border styles.
namespace DevExpress.XtraEditors.Controls
{
  public enum BorderStyles { Default, NoBorder, Simple, Flat }
}
