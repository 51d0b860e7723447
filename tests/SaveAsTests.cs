using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JetBrains.DotPeek.Actions;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>
  /// Save As through its save dialog, answered as a user would. It needs a display: `.ci/run` runs it alone under a
  /// virtual one (in a process of its own, since a display changes the path of the other tests' WinForms users).
  /// </summary>
  [Trait("Needs", "Display")]
  public class SaveAsTests
  {
    internal static Control Find(Control parent, Func<Control, bool> match)
      => parent.Controls.Cast<Control>().Select(c => match(c) ? c : Find(c, match)).FirstOrDefault(c => c != null);

    /// <summary>
    /// Ticks while a dialog's modal loop runs on this thread, until the dialog is open: then answers it once.
    /// </summary>
    internal static Timer Answer(Action<Form> answer)
    {
      var timer = new Timer { Interval = 200 };
      timer.Tick += (sender, args) =>
      {
        var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault();
        if (dialog == null) return;
        timer.Stop();
        answer(dialog);
      };
      timer.Start();
      return timer;
    }

    [Fact]
    public void SaveAsCopiesTheFileToTheChosenPathAndLeavesItAsItWas()
    {
      var folder = ProgramRun.NewHome();
      var source = Path.Combine(folder, "Decompiled.cs");
      File.WriteAllText(source, "class A {}");
      var destination = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "Saved")).FullName, "Copy.cs");

      // The file name box, which the dialog fills with the source's name, gets the destination, then Save is clicked.
      using (Answer(dialog =>
      {
        Find(dialog, c => c is ComboBox && c.Text == "Decompiled.cs").Text = destination;
        ((Button) Find(dialog, c => c is Button && c.Text.Replace("&", "") == "Save")).PerformClick();
      }))
        new SaveDocumentAsActionHandler().Execute(new ShellActionsTests.DocumentTab(source), () => { });

      Assert.Equal("class A {}", File.ReadAllText(destination));
      Assert.Equal("class A {}", File.ReadAllText(source));
    }
  }
}
