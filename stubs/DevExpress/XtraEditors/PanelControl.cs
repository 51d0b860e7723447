// Stand-in for the DevExpress panel control.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public class PanelControl : System.Windows.Forms.Panel
  {
    public new BorderStyles BorderStyle { get; set; }
  }
}
