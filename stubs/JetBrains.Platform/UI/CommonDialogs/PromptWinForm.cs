// Stand-in for the platform's prompt for one value: a WinForms dialog with a text box whose value the validator accepts or explains why not.
using System;
using System.Windows.Forms;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.UI.Components;
using JetBrains.UI.Validation;

namespace JetBrains.UI.CommonDialogs
{
  public class PromptWinForm : Form
  {
    private readonly TextBox myTextBox;
    private readonly Func<string, string> myValidator;

    public PromptWinForm(IWin32Window owner, string title, string prompt, string value, Func<string, string> validator,
      IWindowsHookManager windowsHookManager, FormValidators formValidators, IUIApplication application)
    {
      myValidator = validator;
      Text = title;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MinimizeBox = MaximizeBox = false;
      var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
      panel.Controls.Add(new Label { Text = prompt, AutoSize = true });
      panel.Controls.Add(myTextBox = new TextBox { Text = value, Width = 240 });
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
      var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
      panel.Controls.Add(ok);
      panel.Controls.Add(cancel);
      Controls.Add(panel);
      AcceptButton = ok;
      CancelButton = cancel;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      FormClosing += (sender, args) =>
      {
        if (DialogResult != DialogResult.OK) return;
        var error = myValidator(myTextBox.Text);
        if (error == null) return;
        MessageBox.Show(this, error, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        args.Cancel = true;
      };
    }

    public string Value => myTextBox.Text;

    public new bool ShowDialog() => base.ShowDialog() == DialogResult.OK;
  }
}
