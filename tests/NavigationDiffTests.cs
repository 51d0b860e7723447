using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Xml.Linq;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.Settings;
using JetBrains.Application.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.GotoAssembly;
using JetBrains.DotPeek.GotoProviders;
using JetBrains.DotPeek.Hierarchies.ProjectHierarchy;
using JetBrains.ReSharper.Features.Browsing.ProjectHierarchy;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI;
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
using JetBrains.IDE.TreeBrowser;
using JetBrains.TreeModels;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.Text;
using JetBrains.DotPeek.Diff;
using JetBrains.DotPeek.Features.Resources;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class NavigationDiffTests
  {
    [Fact]
    public void ResourcesStreamIsShownAsResxText()
    {
      var stream = new MemoryStream();
      var writer = new ResourceWriter(stream);
      writer.AddResource("Greeting", "Hello <world>");
      writer.AddResource("Count", 42);
      writer.AddResource("Blob", new MemoryStream(new byte[] { 1, 2, 3 }));
      writer.Generate();
      stream.Position = 0;

      var resx = ResxUtil.PresentResxFromBinaryResources(stream);

      var data = XDocument.Parse(resx).Root.Elements("data").ToDictionary(e => (string) e.Attribute("name"));
      Assert.Equal("Hello <world>", (string) data["Greeting"].Element("value"));
      Assert.StartsWith("System.Int32,", (string) data["Count"].Attribute("type"));
      Assert.Equal("42", (string) data["Count"].Element("value"));
      Assert.StartsWith("System.Resources.ResXFileRef,", (string) data["Blob"].Attribute("type"));
      Assert.Equal("Blob;ResourceTypeCode.Stream", (string) data["Blob"].Element("value"));
    }

    [Fact]
    public void ReferencesHierarchyGoesDownTheReferencesAndUsagesHierarchyUpToTheUsers()
    {
      var lifetime = Lifetimes.Define(Lifetime.Eternal);
      try
      {
        var solution = new SolutionImpl(lifetime, FileSystemPath.Parse("/tmp/Hierarchy.sln"), new ComponentContainer(lifetime.Lifetime, "Shell"), new ShellLocks());
        solution.Container.Register(typeof(AssemblyCollection));
        solution.Container.Register(typeof(DotPeekProjectHierarchyModelFactory));
        solution.Container.Compose();
        var collection = solution.GetComponent<AssemblyCollection>();
        var program = collection.AddRef(FileSystemPath.Parse(typeof(ResxUtil).Assembly.Location), "test").Assembly;
        var platform = collection.AddRef(FileSystemPath.Parse(typeof(ShellLocks).Assembly.Location), "test").Assembly;
        var factory = solution.GetComponent<DotPeekProjectHierarchyModelFactory>();

        var references = factory.CreateModel(ProjectHierarchyViewStyle.References, new ProjectModelElementEnvoy(program));
        var root = Assert.Single(references.Roots);
        Assert.Equal(new ProjectModelElementEnvoy(platform), Assert.Single(root.Children).DataValue);

        var usages = factory.CreateModel(ProjectHierarchyViewStyle.Usages, new ProjectModelElementEnvoy(platform));
        var user = Assert.Single(Assert.Single(usages.Roots).Children);
        Assert.Equal(new ProjectModelElementEnvoy(program), user.DataValue);
        Assert.Empty(user.Children);
      }
      finally
      {
        lifetime.Terminate();
      }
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
        var selection = AssemblyExplorerTests.NewModel(solution, bin.Combine("JetBrains.IntegrationTestsServer.dll"), bin.Combine("JetBrains.IntegrationTestsServerPlugin.dll"))
          .Root.GetChildren().Select(node => (TreeModelNode) new SymbolServerTests.SelectedNodes.Node(node)).ToList();
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        var context = new DataRuleList().AddRule("Selection", TreeModelBrowser.TREE_MODEL_NODES, (IList<TreeModelNode>) selection);
        context.AddRange(actions.DataContexts.FindDataRules.FindActiveDataRules());
        Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDefById("AssemblyDiffExplorerCompare"), context));
        var sides = toolArguments();
        Assert.Equal(new[] { "--left", "--right" }, new[] { sides[0], sides[2] });
        Assert.Contains("namespace JetBrains.IntegrationTestsServer.Server", File.ReadAllText(sides[1]));
        Assert.Contains("namespace JetBrains.IntegrationTestsServerPlugin", File.ReadAllText(sides[3]));
        settings.ResetValue((DotPeekDiffSettings s) => s.DiffToolPath);
        settings.ResetValue((DotPeekDiffSettings s) => s.DiffToolCommandLineArguments);
      });
      Directory.Delete(folder, true);
    }

    private class SolutionScope : INavigationScope
    {
      private readonly ISolution mySolution;
      public SolutionScope(ISolution solution) { mySolution = solution; }
      public ISolution GetSolution() => mySolution;
    }

    [Fact]
    public void GotoAssemblyMatchesAssemblyNamesElseTheirFileNames()
    {
      var lifetime = Lifetimes.Define(Lifetime.Eternal);
      try
      {
        var locks = new ShellLocks();
        var solution = new SolutionImpl(lifetime, FileSystemPath.Parse("/tmp/Goto.sln"), new ComponentContainer(lifetime.Lifetime, "Shell"), locks);
        solution.Container.Register(typeof(AssemblyCollection));
        solution.Container.Compose();
        var platform = FileSystemPath.Parse(typeof(ShellLocks).Assembly.Location);
        var collection = solution.GetComponent<AssemblyCollection>();
        collection.AddRef(platform, "test");
        collection.AddRef(FileSystemPath.Parse(typeof(ResxUtil).Assembly.Location), "test");
        var provider = new GotoAssemblyProvider(locks);
        var scope = new SolutionScope(solution);

        var byName = provider.FindMatchingInfos(new IdentifierMatcher("JBPlat"), scope, new GotoContext(), () => false).ToList();
        Assert.Equal(new[] { "JetBrains.Platform" }, byName.Select(m => m.Identifier));
        var byFile = provider.FindMatchingInfos(new IdentifierMatcher("Platdll"), scope, new GotoContext(), () => false).ToList();
        Assert.Equal(new[] { "JetBrains.Platform.dll" }, byFile.Select(m => m.Identifier));
        Assert.Empty(provider.FindMatchingInfos(new IdentifierMatcher("JBPlat"), scope, new GotoContext(), () => true));

        var occurrence = Assert.IsType<ProjectAssemblyFileOccurrence>(Assert.Single(provider.GetOccurrencesByMatchingInfo(byFile[0], scope, new GotoContext(), () => false)));
        Assert.Equal(platform, occurrence.AssemblyFile.Location);
      }
      finally
      {
        lifetime.Terminate();
      }
    }

    [Fact]
    public void GotoTypeMatchesTypesOfTheModelByNameAndHidesCompilerGeneratedOnes()
    {
      var lifetime = Lifetimes.Define(Lifetime.Eternal);
      var store = new SettingsStore(new ProductSettingsLocation());
      try
      {
        var locks = new ShellLocks();
        var solution = new SolutionImpl(lifetime, FileSystemPath.Parse("/tmp/Goto.sln"), new ComponentContainer(lifetime.Lifetime, "Shell"), locks);
        foreach (var type in new[] { typeof(AssemblyCollection), typeof(PsiServices), typeof(SymbolCache), typeof(DotPeekCacheScopeProvider) })
          solution.Container.Register(type);
        solution.Container.Compose();
        solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(typeof(ResxUtil).Assembly.Location), "test");
        var provider = new DotPeekGotoTypeProvider(locks, lifetime.Lifetime, store);
        var scope = new SolutionScope(solution);
        IEnumerable<string> Find(string filter) => provider.FindMatchingInfos(new IdentifierMatcher(filter), scope, new GotoContext(), () => false).Select(m => m.Identifier);

        var match = Assert.Single(provider.FindMatchingInfos(new IdentifierMatcher("ResxU"), scope, new GotoContext(), () => false));
        Assert.Equal("ResxUtil", match.Identifier);
        var occurrence = Assert.IsType<DeclaredElementOccurrence>(Assert.Single(provider.GetOccurrencesByMatchingInfo(match, scope, new GotoContext(), () => false)));
        Assert.Equal(typeof(ResxUtil).FullName, ((ITypeElement) occurrence.GetDeclaredElement()).ClrName);
        // A namespace of the name is no type; a compiler-generated type shows only with the setting.
        Assert.Empty(Find("GotoProviders"));
        var stateMachine = typeof(GacScanner).GetNestedTypes(BindingFlags.NonPublic).First(t => t.Name.StartsWith("<Collect>")).Name;
        Assert.DoesNotContain(stateMachine, Find("Collect"));
        store.BindToContextTransient(ContextRange.ApplicationWide).SetValue((DecompilerSettings s) => s.ShowCompilerGeneratedCode, true);
        Assert.Contains(stateMachine, Find("Collect"));
        Assert.Throws<OperationCanceledException>(() => provider.FindMatchingInfos(new IdentifierMatcher("ResxU"), scope, new GotoContext(), () => true));
      }
      finally
      {
        store.BindToContextTransient(ContextRange.ApplicationWide).ResetValue((DecompilerSettings s) => s.ShowCompilerGeneratedCode);
        lifetime.Terminate();
      }
    }

    /// <summary>Find Usages of a type, the action made as the action manager makes it, with the type selected in the Assembly Explorer.</summary>
    [Fact]
    public void FindUsagesOfATypeFindsTheMembersOfOtherTypesThatUseIt()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var module = (AssemblyPsiModule) solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "test").Assembly.PsiModule;
        var shell = JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components;
        // The context of the Assembly Explorer with the type's node selected: its tree's rule, then the registered ones.
        Func<Type, DataRuleList> selected = selection =>
        {
          var node = new DeclaredElementNode(new DeclaredElementEnvoy<IDeclaredElement>(module.Wrap(module.TypeSystem.FindType(new FullTypeName(selection.FullName)).GetDefinition())), null, null);
          var rules = new DataRuleList().AddRule("Selection", TreeModelBrowser.TREE_MODEL_NODES, (IList<TreeModelNode>) new List<TreeModelNode> { new SymbolServerTests.SelectedNodes.Node(node) });
          rules.AddRange(shell.GetComponent<DataContexts>().FindDataRules.FindActiveDataRules());
          return rules;
        };
        var context = selected(typeof(ExplorerModelManager));
        Assert.True(new ShowIlViewerWindowActionHandler().Update(context, new ActionPresentation(), () => false));
        // Navigate To (the Navigate menu's item) offers the program's Locate in Assemblies for the element.
        Assert.Contains("Locate in Assemblies", ((NavigateFromHereAction) shell.CreateInstance(typeof(NavigateFromHereAction))).GetItems(context).Select(item => item.Text));

        // The Find Usages submenu of the Navigate menu holds the action; Derived Symbols runs the program's inheritors search.
        Assert.Contains(typeof(FindUsagesAction), shell.GetComponent<IActionManager>().Defs.GetActionDef<FindUsagesContextualGroup>().Children.Select(c => c.ActionType));
        var derived = (GotoInheritorsAction) shell.CreateInstance(typeof(GotoInheritorsAction));
        derived.Execute(selected(typeof(ExplorerNodePresenterBase)), () => { });
        Assert.Contains("BaseTypesNodePresenter", derived.Occurrences.Select(o => ((DeclaredElementOccurrence) o).GetDeclaredElement().ShortName));

        var action = (FindUsagesAction) shell.CreateInstance(typeof(FindUsagesAction));
        Assert.True(action.Update(context, new ActionPresentation(), () => false));
        action.Execute(context, () => { });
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
    /// Go to Type and Go to File (the Navigate menu's items, made as the action manager makes them) list what the text matches in the
    /// solution, as their popup shows it (WPF); the type chosen is opened, decompiled into the solution's cache.
    /// </summary>
    [Fact]
    public void GotoTypeAndFileListTheMatchesAndGoToTheOneChosen()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var assembly = solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "test").Assembly;
        var shell = JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components;
        var context = new DataRuleList();
        context.AddRange(shell.GetComponent<DataContexts>().FindDataRules.FindActiveDataRules());

        AssemblyExplorerTests.UseSymbolFiles(false);
        var gotoType = (GotoTypeAction) shell.CreateInstance(typeof(GotoTypeAction));
        var type = Assert.Single(gotoType.FindItems(context, "ExplorerModelMan"));
        Assert.Equal("ExplorerModelManager  (in JetBrains.DotPeek.ExplorerNodesModel)", type.ToString());
        gotoType.Choose(context, type);
        Assert.True(solution.GetComponent<IDecompilationCache>().GetCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId, assembly,
          "t." + typeof(ExplorerModelManager).FullName, "ExplorerModelManager.cs").Location.ExistsFile);

        // Go to Symbol lists each symbol once: the program's symbol provider answers it, its provider of all members and types does not.
        var symbols = ((GotoSymbolAction) shell.CreateInstance(typeof(GotoSymbolAction))).FindItems(context, "ExplorerModelManager").Select(item => item.ToString()).ToList();
        Assert.Contains(type.ToString(), symbols);
        Assert.Equal(symbols.Distinct(), symbols);

        // The program's go-to-assembly provider finds the assembly, and its presenter shows the file with its folder.
        var gotoFile = (GotoFileAction) shell.CreateInstance(typeof(GotoFileAction));
        Assert.Contains(gotoFile.FindItems(context, "JetBrains.DotPeek"), item => item.Text.Text == "JetBrains.DotPeek.exe (in " + Path.GetDirectoryName(ProgramRun.ExePath) + ")");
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
        IProjectFile projectFile;
        using (var cookie = solution.CreateTransactionCookie(JetBrains.Application.DefaultAction.Commit, "Test"))
          projectFile = cookie.AddFile(solution.MiscFilesProject, file);
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        var context = new DataRuleList().AddRule("Editor", ProjectModelDataConstants.PROJECT_MODEL_ELEMENT, (IProjectModelElement) projectFile);
        context.AddRange(actions.DataContexts.FindDataRules.FindActiveDataRules());
        var def = actions.Defs.GetActionDef<GotoFileMemberAction>();
        Assert.False(actions.ExecuteActionIfAvailable(def, actions.DataContexts.CreateOnActiveControl(Lifetime.Eternal)));
        Assert.True(actions.ExecuteActionIfAvailable(def, context));

        var gotoMember = (GotoFileMemberAction) JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components.CreateInstance(typeof(GotoFileMemberAction));
        gotoMember.Choose(context, Assert.Single(gotoMember.FindItems(context, "GetChilden")));
        var place = (FileSystemPathNavigator.FileNavigationPoint) ((List<INavigationPoint>) typeof(NavigationManager)
          .GetField("myPlaces", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(navigation)).Last();
        Assert.Equal(file, place.Path);
        Assert.Equal("GetChilden(", File.ReadAllText(file.FullPath).Substring(place.Range.StartOffset, 11));
      });
    }
  }
}
