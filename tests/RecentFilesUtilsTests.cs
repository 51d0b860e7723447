using System;
using System.IO;
using System.Linq;
using System.Threading;
using JetBrains.DataFlow;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DocumentManagers;
using JetBrains.DotPeek.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.Util;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.TextControl.Impl;
using Xunit;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.DotPeek.Tests
{
  public class RecentFilesUtilsTests
  {
    /// <summary>
    /// A file that opens in a text control (the editor's, WPF) goes first in the recent-files list under the program's id, its path;
    /// the list is kept in the settings, so when the solution opens again, Recent Files (the menu's item, made as the action manager
    /// makes it) offers the file, found again by the program's tracker, and no more the one that is gone.
    /// </summary>
    [Fact]
    public void RecentFileIsNamedByItsPathAndFoundAgainByIt()
    {
      var path = Path.Combine(ProgramRun.NewHome(), "A.cs");
      var gone = Path.ChangeExtension(path, ".gone.cs");
      System.IO.File.WriteAllText(path, "class A {}");
      System.IO.File.WriteAllText(gone, "class B {}");
      AssemblyExplorerTests.InSolution(solution =>
      {
        foreach (var file in new[] { gone, path })
        {
          IProjectFile projectFile;
          using (var cookie = solution.CreateTransactionCookie(DefaultAction.Commit, "Test"))
            projectFile = cookie.AddFile(solution.MiscFilesProject, FileSystemPath.Parse(file));
          var editor = new AssemblyExplorerTests.Editor(solution.GetComponent<DocumentManager>().GetOrCreateDocument(projectFile), 0);
          Shell.Instance.GetComponent<RunningTextControls>().TextControls.Add(solution.GetLifetime(), editor);
        }
        Assert.Equal(new[] { path, gone }, solution.GetComponent<RecentFilesTracker>().Ids.Take(2));
        System.IO.File.Delete(gone);

        var solutions = Shell.Instance.GetComponent<SolutionManagerImpl>();
        solutions.OpenExistingSolution(solution.SolutionFilePath);
        var context = new DataRuleList();
        context.AddRange(Shell.Instance.GetComponent<DataContexts>().FindDataRules.FindActiveDataRules());
        var items = ((GotoRecentFilesAction) Shell.Instance.Components.CreateInstance(typeof(GotoRecentFilesAction))).GetItems(context);
        Assert.Equal("A.cs", items.First().Text);
        Assert.DoesNotContain(items, item => item.Text == Path.GetFileName(gone));
        Assert.Single(solutions.CurrentSolution.Value.FindProjectItemsByLocation(FileSystemPath.Parse(path)));
      });
    }

    [Fact]
    public void SecondInstanceHandsItsArgumentsToTheFirst()
    {
      var name = "dp-test-" + Guid.NewGuid().ToString("N");
      using (var first = new SingleInstanceController(name))
      {
        Assert.True(first.IsFirstInstance);
        ArgumentsReceivedEventArgs received = null;
        var done = new ManualResetEventSlim();
        first.ArgumentsReceived += (s, e) => { received = e; done.Set(); };
        first.ListenForArgumentsFromSuccessiveInstances();

        bool laterIsFirst = true, passed = false;
        var second = new Thread(() =>
        {
          using (var later = new SingleInstanceController(name))
          {
            laterIsFirst = later.IsFirstInstance;
            for (var i = 0; i < 20 && !(passed = later.PassArgumentsToFirstInstance(new[] { "/tmp/a.dll", "/select=T:A" })); i++) Thread.Sleep(100);
          }
        });
        second.Start();
        Assert.True(second.Join(10000));
        Assert.False(laterIsFirst);
        Assert.True(passed);
        Assert.True(done.Wait(10000));
        Assert.Equal(new[] { "/tmp/a.dll", "/select=T:A" }, received.Args);
        Assert.Equal(Environment.CurrentDirectory, received.WorkingDirectory);
      }
    }
  }
}
