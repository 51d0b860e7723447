using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.Hierarchies.ProjectHierarchy;
using JetBrains.ReSharper.Features.Browsing.ProjectHierarchy;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
using JetBrains.ReSharper.Features.Navigation.Features.FindHierarchy;
using JetBrains.DotPeek.ReSharper;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere;
using JetBrains.ReSharper.Feature.Services.Menu;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.ExternalSources.ILViewer.Actions;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.DotPeek.Diff;
using JetBrains.DotPeek.Features.Resources;
using JetBrains.DotPeek.NavigationProviders;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class NavigationDiffTests
  {
    /// <summary>
    /// References Hierarchy (run by its id with an assembly selected in the Assembly Explorer) goes down the assembly's references; the
    /// program's hierarchy manager gives the usages hierarchy of a referenced assembly up to the assemblies that use it.
    /// </summary>
    [Fact]
    public void ReferencesHierarchyGoesDownTheReferencesAndUsagesHierarchyUpToTheUsers()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var files = new[] { typeof(ResxUtil), typeof(ShellLocks) }.Select(t => FileSystemPath.Parse(t.Assembly.Location)).ToArray();
        var roots = AssemblyExplorerTests.Explorer(solution, files).AssemblyExplorerTreeModel.Roots.ToArray();
        var assemblies = files.Select(f => new ProjectModelElementEnvoy(solution.GetComponent<AssemblyCollection>().AddRef(f, "test").Assembly)).ToArray();

        var references = AssemblyExplorerTests.Run<BrowseReferencesHierarchyActionHandler>("BrowseReferencesHierarchy", AssemblyExplorerTests.Selected(roots[0])).Model;
        Assert.Contains(assemblies[1], Assert.Single(references.Roots).Children.Select(n => n.DataValue));

        var usages = solution.GetComponent<ProjectHierarchyManager>().CreateModel(ProjectHierarchyViewStyle.Usages, assemblies[1]);
        Assert.Contains(assemblies[0], Assert.Single(usages.Roots).Children.Select(n => n.DataValue));
      });
    }

    /// <summary>
    /// The program's diff navigator starts the tool of the settings, each path one argument; Compare Assemblies (the File menu's
    /// item, run by its id with two assemblies selected in the Assembly Explorer) hands it the two assemblies decompiled whole.
    /// </summary>
    [Fact]
    public void DiffToolIsStartedOnBothFilesWithTheArgumentsOfItsSettings()
    {
      var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dp-diff-" + Guid.NewGuid().ToString("N"))).FullName;
      var tool = Path.Combine(folder, "difftool");
      var output = Path.Combine(folder, "args.txt");
      // The tool's last step puts its whole output in place, so the file is there only once the tool is done.
      File.WriteAllText(tool, "#!/bin/sh\nprintf '%s|' \"$@\" > '" + output + ".part' && mv '" + output + ".part' '" + output + "'\n");
      System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
      Func<string[]> toolArguments = () =>
      {
        Assert.True(SpinWait.SpinUntil(() => File.Exists(output), 60000));
        var arguments = File.ReadAllText(output).Split('|');
        File.Delete(output);
        return arguments;
      };

      AssemblyExplorerTests.InSolution(solution =>
      {
        var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        settings.SetValue((DotPeekDiffSettings s) => s.DiffToolPath, FileSystemPath.Parse(tool));
        settings.SetValue((DotPeekDiffSettings s) => s.DiffToolCommandLineArguments, "--left $1 --right $2 $1");
        solution.GetComponent<FileSystemPathDiffNavigator>().OpenDiff(new FileSystemPathNavigationPoint(FileSystemPath.Parse("/tmp/old file.cs")),
          new FileSystemPathNavigationPoint(FileSystemPath.Parse("/tmp/new.cs")));
        Assert.Equal(new[] { "--left", "/tmp/old file.cs", "--right", "/tmp/new.cs", "/tmp/old file.cs", "" }, toolArguments());

        var bin = FileSystemPath.Parse(ProgramRun.ExePath).Directory;
        var tree = AssemblyExplorerTests.Explorer(solution, bin.Combine("JetBrains.IntegrationTestsServer.dll"), bin.Combine("JetBrains.IntegrationTestsServerPlugin.dll")).AssemblyExplorerTreeModel;
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDefById("AssemblyDiffExplorerCompare"), AssemblyExplorerTests.Selected(tree.Roots.ToArray())));
        var sides = toolArguments();
        Assert.Equal(new[] { "--left", "--right" }, new[] { sides[0], sides[2] });
        Assert.Contains("namespace JetBrains.IntegrationTestsServer.Server", File.ReadAllText(sides[1]));
        Assert.Contains("namespace JetBrains.IntegrationTestsServerPlugin", File.ReadAllText(sides[3]));
        settings.ResetValue((DotPeekDiffSettings s) => s.DiffToolPath);
        settings.ResetValue((DotPeekDiffSettings s) => s.DiffToolCommandLineArguments);
      });
      Directory.Delete(folder, true);
    }

    /// <summary>Find Usages of a type, run by its id with the type selected in the Assembly Explorer.</summary>
    [Fact]
    public void FindUsagesOfATypeFindsTheMembersOfOtherTypesThatUseIt()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var tree = AssemblyExplorerTests.Explorer(solution, FileSystemPath.Parse(ProgramRun.ExePath)).AssemblyExplorerTreeModel;
        var module = (AssemblyPsiModule) solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "test").Assembly.PsiModule;
        var shell = JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components;
        // The context of the Assembly Explorer with the type's node selected.
        Func<Type, DataRuleList> selected = selection => AssemblyExplorerTests.Selected(ExplorerModelManager.GetInstance(solution)
          .LocateNodes(module.Wrap(module.TypeSystem.FindType(new FullTypeName(selection.FullName)).GetDefinition()), tree).Single());
        var context = selected(typeof(ExplorerModelManager));
        var actions = (ActionManager) shell.GetComponent<IActionManager>();
        Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDef<ShowIlViewerWindowActionHandler>(), context));
        // Navigate To (the Navigate menu's item) offers the program's Locate in Assemblies for the element.
        Assert.Contains("Locate in Assemblies", AssemblyExplorerTests.Run<NavigateFromHereAction>("NavigateFromHere", context).GetItems(context).Select(item => item.Text));

        // The Find Usages submenu of the Navigate menu holds the action; Derived Symbols runs the program's inheritors search.
        Assert.Contains(typeof(FindUsagesAction), shell.GetComponent<IActionManager>().Defs.GetActionDef<FindUsagesContextualGroup>().Children.Select(c => c.ActionType));
        var derived = AssemblyExplorerTests.Run<GotoInheritorsAction>("GotoInheritors", selected(typeof(ExplorerNodePresenterBase)));
        Assert.Contains("BaseTypesNodePresenter", derived.Occurrences.Select(o => ((DeclaredElementOccurrence) o).GetDeclaredElement().ShortName));

        var action = AssemblyExplorerTests.Run<FindUsagesAction>("FindUsages", context);
        var users = action.Occurrences.Select(o => (IClrDeclaredElement) ((DeclaredElementOccurrence) o).GetDeclaredElement())
          .Select(e => e.GetContainingType().ShortName + "." + e.ShortName).ToList();
        Assert.Contains("AssemblyExplorerPresenter.PresentExplorerNode", users);
        Assert.DoesNotContain("FolderPresenter.Present", users);
        // What it found is what the Find Results window lists; the solution's browser that shows it there is the program's (needs WPF:
        // the theme manager it takes is WPF's).
        Assert.Equal(action.Occurrences.Cast<object>(), action.Results.Model.Roots.Select(node => node.DataValue));
        Assert.Contains(((SolutionImpl) solution).Container.Failures, failure => failure.Type == typeof(DotPeekFindResultsBrowser) && failure.ForWantOfWpf);
      });
    }

    /// <summary>
    /// Go to Type, Symbol and File (the Navigate menu's items, run by their ids) list what the text matches in the
    /// solution, as their popup shows it (WPF), compiler-generated types only when they are shown; the type chosen is opened, decompiled
    /// into the solution's cache.
    /// </summary>
    [Fact]
    public void GotoTypeAndFileListTheMatchesAndGoToTheOneChosen()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var assembly = solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "test").Assembly;
        var shell = JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components;
        var context = shell.GetComponent<DataContexts>().CreateOnActiveControl(Lifetime.Eternal);

        AssemblyExplorerTests.UseSymbolFiles(false);
        var gotoType = AssemblyExplorerTests.Run<GotoTypeAction>("GotoType", context);
        var type = Assert.Single(gotoType.FindItems(context, "ExplorerModelMan"));
        Assert.Equal("ExplorerModelManager  (in JetBrains.DotPeek.ExplorerNodesModel)", type.ToString());
        // A compiler-generated type shows only with Show Compiler-Generated Code (the toolbar's toggle, run by its id).
        var stateMachine = typeof(GacScanner).GetNestedTypes(BindingFlags.NonPublic).First(t => t.Name.StartsWith("<Collect>")).Name;
        Assert.DoesNotContain(gotoType.FindItems(context, "Collect"), item => item.ToString().StartsWith(stateMachine));
        Assert.True(shell.GetComponent<IActionManager>().ExecuteActionIfAvailable("ShowCompilerGeneratedCode"));
        Assert.Contains(gotoType.FindItems(context, "Collect"), item => item.ToString().StartsWith(stateMachine));
        gotoType.Choose(context, type);
        Assert.True(solution.GetComponent<IDecompilationCache>().GetCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId, assembly,
          "t." + typeof(ExplorerModelManager).FullName, "ExplorerModelManager.cs").Location.ExistsFile);

        // Go to Symbol lists each symbol once: the program's symbol provider answers it, its provider of all members and types does not.
        var symbols = AssemblyExplorerTests.Run<GotoSymbolAction>("GotoSymbol", context).FindItems(context, "ExplorerModelManager").Select(item => item.ToString()).ToList();
        Assert.Contains(type.ToString(), symbols);
        Assert.Equal(symbols.Distinct(), symbols);

        // The program's go-to-assembly provider finds the assembly, and its presenter shows the file with its folder.
        var gotoFile = AssemblyExplorerTests.Run<GotoFileAction>("GotoFile", context);
        Assert.Contains(gotoFile.FindItems(context, "JetBrains.DotPeek"), item => item.Text.Text == "JetBrains.DotPeek.exe (in " + Path.GetDirectoryName(ProgramRun.ExePath) + ")");
      });
    }

    /// <summary>
    /// Go to Symbol lists a namespace of two assemblies of the Assembly Explorer once; it leads to the namespace in each assembly (the
    /// program's namespace provider), and the one chosen is gone to (its node is selected in the tree, WPF).
    /// </summary>
    [Fact]
    public void GotoSymbolListsANamespaceOfTwoAssembliesOnceAndLeadsToItInEach()
    {
      var files = new[] { "NsOne", "NsTwo" }.Select(name =>
      {
        var dll = Path.Combine(ProgramRun.NewHome(), name + ".dll");
        new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters { OutputAssembly = dll },
          "namespace SharedByTwo { public class " + name + " { } }");
        return FileSystemPath.Parse(dll);
      }).ToArray();
      AssemblyExplorerTests.InSolution(solution =>
      {
        AssemblyExplorerTests.Explorer(solution, files);
        var context = JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components.GetComponent<DataContexts>().CreateOnActiveControl(Lifetime.Eternal);
        var gotoSymbol = AssemblyExplorerTests.Run<GotoSymbolAction>("GotoSymbol", context);
        var item = Assert.Single(gotoSymbol.FindItems(context, "SharedByTwo"));
        var navigation = solution.GetComponent<NavigationManager>();
        var points = navigation.GetNavigationPoints(((DeclaredElementOccurrence) item.Tag).GetDeclaredElement()).Cast<NamespaceNavigationPoint>().ToList();
        Assert.Equal(new[] { "in NsOne", "in NsTwo" }, points.Select(point => point.GetSecondaryPresentationText().Text));
        Assert.All(points, point => Assert.Equal("SharedByTwo", point.GetPresentationText().Text));
        gotoSymbol.Choose(context, item);
        Assert.IsType<NamespaceNavigationPoint>(((List<INavigationPoint>) typeof(NavigationManager).GetField("myPlaces", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(navigation)).Last());
      });
    }

    /// <summary>
    /// Go to File Member (the Navigate menu's item, run by its id) is offered with a decompiled file in the context; it lists the members
    /// declared in that file that the text matches, and the one chosen is gone to at its declaration there.
    /// </summary>
    [Fact]
    public void GotoFileMemberListsTheMembersOfTheDecompiledFileAndGoesToTheOneChosen()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        AssemblyExplorerTests.UseSymbolFiles(false);
        var module = (AssemblyPsiModule) solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "test").Assembly.PsiModule;
        var type = module.Wrap(module.TypeSystem.FindType(new FullTypeName(typeof(ExplorerModelManager).FullName)).GetDefinition());
        var navigation = solution.GetComponent<NavigationManager>();
        var file = ((FileSystemPathNavigator.FileNavigationPoint) navigation.GetNavigationPoints(type).Single()).Path;
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        var context = AssemblyExplorerTests.InEditor(solution, file);
        Assert.False(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDef<GotoFileMemberAction>(), actions.DataContexts.CreateOnActiveControl(Lifetime.Eternal)));
        var gotoMember = AssemblyExplorerTests.Run<GotoFileMemberAction>("GotoFileMember", context);
        gotoMember.Choose(context, Assert.Single(gotoMember.FindItems(context, "GetChilden")));
        var place = AssemblyExplorerTests.LastPlace(solution);
        Assert.Equal(file, place.Path);
        Assert.Equal("GetChilden(", File.ReadAllText(file.FullPath).Substring(place.Range.StartOffset, 11));
      });
    }
  }
}
