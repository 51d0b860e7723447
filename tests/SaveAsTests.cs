using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Actions;
using JetBrains.Standalone.TabWell.resources;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>
  /// Save As through its save dialog, answered as a user would. It needs a display: `.ci/run` runs it alone under a
  /// virtual one (in a process of its own, since a display changes the path of the other tests' WinForms users).
  /// </summary>
  [Trait("Needs", "Display")]
  [Collection("In-process host")]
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

    /// <summary>
    /// Save As, in the tab menu's inserting group right after Open Containing Folder, run through the action manager in the context of
    /// a decompiled file's editor, copies the file to the path chosen in its dialog and leaves it as it was; without a file it is not offered.
    /// </summary>
    [Fact]
    public void SaveAsCopiesTheFileToTheChosenPathAndLeavesItAsItWas()
    {
      var folder = ProgramRun.NewHome();
      var source = Path.Combine(folder, "Decompiled.cs");
      File.WriteAllText(source, "class A {}");
      var destination = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "Saved")).FullName, "Copy.cs");
      List<string> tabMenu = null;
      List<Type> inserted = null;
      bool withoutFile = true, withFile = false;
      AssemblyExplorerTests.InSolution(solution =>
      {
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        tabMenu = actions.Defs.GetActionDef<TabbedWindowActionsActionGroup>().Children.Select(c => c.ActionId).ToList();
        inserted = actions.Defs.GetActionDef<InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup>().Children.Select(c => c.ActionType).ToList();
        var saveAs = actions.Defs.GetActionDef<SaveDocumentAsActionHandler>();
        withoutFile = actions.ExecuteActionIfAvailable(saveAs, actions.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
        // The file name box, which the dialog fills with the source's name, gets the destination, then Save is clicked.
        using (Answer(dialog =>
        {
          Find(dialog, c => c is ComboBox && c.Text == "Decompiled.cs").Text = destination;
          ((Button) Find(dialog, c => c is Button && c.Text.Replace("&", "") == "Save")).PerformClick();
        }))
          withFile = actions.ExecuteActionIfAvailable(saveAs, AssemblyExplorerTests.InEditor(solution, FileSystemPath.Parse(source)));
      });
      Assert.Equal(new[] { "InsertIntoTabbedWindowActionsAnchoredActionGroup", "CloseAllGroupActionGroup", "Separator", "CopyFullPath", "OpenContainingFolder",
          "DeleteDecompiledFile", "InsertIntoTabbedWindowActionsAnchoredOpenContainingFolderActionGroup", "Separator",
          "Docking.Float", "Docking.Dock", "Docking.DockAsDocument", "Docking.AutoHide", "Separator", "Docking.NewHorizontalTabGroup",
          "Docking.NewVerticalTabGroup" }, tabMenu);
      Assert.Equal(new[] { typeof(SaveDocumentAsActionHandler) }, inserted);
      Assert.False(withoutFile);
      Assert.True(withFile);
      Assert.Equal("class A {}", File.ReadAllText(destination));
      Assert.Equal("class A {}", File.ReadAllText(source));
    }
  }
}
