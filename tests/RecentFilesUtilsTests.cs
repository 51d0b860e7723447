using System.IO;
using JetBrains.DataFlow;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.Util;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using Xunit;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.DotPeek.Tests
{
  public class RecentFilesUtilsTests
  {
    /// <summary>
    /// The recent-files list, kept in the settings, names each file by its path (a file joins it when a text control, WPF, opens it):
    /// Recent Files (the menu's item, run by its id) offers the files of the list that the program's tracker
    /// finds again, and not the one that is gone.
    /// </summary>
    [Fact]
    public void RecentFilesOfferTheFilesOfTheListFoundAgainByTheirPaths()
    {
      var path = Path.Combine(ProgramRun.NewHome(), "A.cs");
      System.IO.File.WriteAllText(path, "class A {}");
      AssemblyExplorerTests.InSolution(solution =>
      {
        solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide)
          .SetValue((RecentFilesSettings s) => s.Ids, path + "\n" + Path.ChangeExtension(path, ".gone.cs"));
        var context = Shell.Instance.GetComponent<IActionManager>().DataContexts.CreateOnActiveControl(Lifetime.Eternal);
        var items = AssemblyExplorerTests.Run<GotoRecentFilesAction>("GotoRecentFiles", context).GetItems(context);
        Assert.Equal("A.cs", Assert.Single(items).Text);
        Assert.Single(solution.FindProjectItemsByLocation(FileSystemPath.Parse(path)));
      });
    }
  }
}
