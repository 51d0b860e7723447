// Stand-in for the platform's task dialog with several choices, a feature of Windows: there, a Windows Forms dialog with the
// instruction, the content (its <a>link</a> runs the link's action), a choice per task, OK and Cancel.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace JetBrains.UI.SrcView.TaskDialogs
{
  public static class MultipleChoiceTaskDialog
  {
    public static bool IsPlatformSupported() => Environment.OSVersion.Platform == PlatformID.Win32NT;

    /// <summary>The result of the choice taken, or -1 when cancelled.</summary>
    public static int Show([NotNull] string caption, [NotNull] string instruction, [NotNull] string content, [CanBeNull] Action linkClicked,
      int defaultResult, IntPtr owner, [NotNull] params TaskDescriptor[] tasks)
    {
      using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
               StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
      {
        var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
        panel.Controls.Add(new Label { Text = instruction, AutoSize = true, Font = new Font(form.Font, FontStyle.Bold) });
        int start = content.IndexOf("<a>", StringComparison.Ordinal), end = content.IndexOf("</a>", StringComparison.Ordinal);
        var text = new LinkLabel { Text = content.Replace("<a>", "").Replace("</a>", ""), AutoSize = true, MaximumSize = new Size(520, 0) };
        // Only the first <a>...</a> pair becomes the link. In "See <a>more</a>." start is 4 and
        // end is 11, so the link spans 11 - 4 - 3 = 4 characters, "more", of the text with the
        // tags removed.
        text.LinkArea = start >= 0 && end > start ? new LinkArea(start, end - start - 3) : new LinkArea(0, 0);
        text.LinkClicked += (sender, args) => linkClicked?.Invoke();
        panel.Controls.Add(text);
        var choices = tasks.Select(task => new RadioButton { Text = task.Text, Tag = task.Result, Checked = task.Result == defaultResult, AutoSize = true }).ToArray();
        panel.Controls.AddRange(choices);
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        panel.Controls.AddRange(new Control[] { ok, cancel });
        form.Controls.Add(panel);
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        // Closing or cancelling the dialog gives -1, and so does OK when no choice is checked.
        if (form.ShowDialog(new Owner(owner)) != DialogResult.OK) return -1;
        var chosen = choices.FirstOrDefault(choice => choice.Checked);
        return chosen == null ? -1 : (int) chosen.Tag;
      }
    }

    private class Owner : IWin32Window
    {
      public Owner(IntPtr handle) { Handle = handle; }
      public IntPtr Handle { get; }
    }
  }
}
