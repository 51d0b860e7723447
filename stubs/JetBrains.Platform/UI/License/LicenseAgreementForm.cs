// Stand-in for the platform's licence agreement dialog: the agreement text, Accept (OK) and Decline (Cancel).
using System.Windows.Forms;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.DataContext;

namespace JetBrains.UI.License
{
  public class LicenseAgreementForm : Form
  {
    public LicenseAgreementForm(string title, string text, IWindowBranding windowBranding, OpensUri opensUri)
    {
      Text = title;
      var accept = new Button { Text = "Accept", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
      var decline = new Button { Text = "Decline", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
      Controls.Add(new RichTextBox { Text = text, ReadOnly = true, Dock = DockStyle.Fill });
      Controls.Add(accept);
      Controls.Add(decline);
      AcceptButton = accept;
      CancelButton = decline;
    }
  }
}
