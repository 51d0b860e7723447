using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.I18n;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.CommonControls;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.Application.Settings;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.AssemblyExplorer.SettingsPage;
using JetBrains.DotPeek.AssemblyToAssemblyResolvers;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.Interop.WinApi;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.TreeModels;
using JetBrains.IDE.TreeBrowser;
using System.Collections.Generic;
using JetBrains.Util;
using Xunit;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class AssemblyExplorerTests
  {
    private static readonly FileSystemPath ourProgram = FileSystemPath.Parse(ProgramRun.ExePath);

    /// <summary>Runs the work on the main loop of the program's host, in this process, once its solution is open; then ends the host.</summary>
    internal static void InSolution(Action<ISolution> work)
    {
      Func<ISolution> solution = () => Shell.Instance.GetComponent<SolutionManagerImpl>().CurrentSolution.Value;
      ShellActionsTests.OnMainLoop(() => work(solution()), () => solution() != null);
    }

    /// <summary>A context as the host makes it: the rule of the WPF control that holds the value (a tree's selection, an editor's
    /// file), then the rules that the host registers.</summary>
    internal static DataRuleList Context<T>(DataConstant<T> constant, T value) where T : class
    {
      var context = new DataRuleList().AddRule("Control", constant, value);
      context.AddRange(Shell.Instance.GetComponent<DataContexts>().FindDataRules.FindActiveDataRules());
      return context;
    }

    /// <summary>Runs the action of the id through the action manager in the context; gives the action of the type (the item's or the
    /// handler that runs for it) as the manager made it.</summary>
    internal static T Run<T>(string id, IDataContext context) where T : IAction
    {
      var actions = (ActionManager) Shell.Instance.GetComponent<IActionManager>();
      Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDefById(id), context));
      return (T) typeof(ActionManager).GetMethod("GetAction", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(actions, new object[] { actions.Defs.GetActionDef<T>() });
    }

    /// <summary>The context of the Assembly Explorer with the nodes of its tree selected.</summary>
    internal static DataRuleList Selected(params TreeModelNode[] nodes) => Context(TreeModelBrowser.TREE_MODEL_NODES, (IList<TreeModelNode>) nodes);

    /// <summary>The context of a file's editor: the project item that the editor manager adds for the file, as the editor's rule gives it.</summary>
    internal static DataRuleList InEditor(ISolution solution, FileSystemPath file)
    {
      using (var cookie = solution.CreateTransactionCookie(DefaultAction.Commit, "Test"))
        return Context(JetBrains.ProjectModel.DataContext.DataConstants.PROJECT_MODEL_ELEMENTS, new IProjectModelElement[] { cookie.AddFile(solution.MiscFilesProject, file) });
    }

    /// <summary>The Assembly Explorer's descriptor as the solution's manager made it (its panel is WPF), the files added to its tree, loaded.</summary>
    internal static AssemblyExplorerDescriptor Explorer(ISolution solution, params FileSystemPath[] files)
    {
      var manager = solution.GetComponent<IAssemblyExplorerManager>();
      manager.AddItemsByPath(files);
      var descriptor = (AssemblyExplorerDescriptor) typeof(AssemblyExplorerManager).GetField("myDescriptor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
      descriptor.ImmediateLoad();
      return descriptor;
    }

    /// <summary>The file place that navigation went to last, as the navigation manager keeps it for back and forward.</summary>
    internal static FileSystemPathNavigator.FileNavigationPoint LastPlace(ISolution solution) => (FileSystemPathNavigator.FileNavigationPoint) ((List<INavigationPoint>)
      typeof(NavigationManager).GetField("myPlaces", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(solution.GetComponent<NavigationManager>())).Last();

    /// <summary>Sets the Decompiler page's sources from symbol files; the program's own assemblies have PDBs beside them that name their sources.</summary>
    internal static void UseSymbolFiles(bool on)
      => Shell.Instance.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide).SetValue((PdbNavigationSettings s) => s.UseSymbolFiles, on);

    [Fact]
    public void TreeOfARealAssemblyHoldsItsNamespacesReferencesAndResources()
    {
      InSolution(solution =>
      {
        var assemblyNode = Explorer(solution, ourProgram).AssemblyExplorerModel.Root.GetChildren().Single();
        Assert.IsType<PersistentAssemblyFileNode>(assemblyNode);
        var children = assemblyNode.GetChildren();

        var namespaces = children.OfType<DeclaredElementNode>().Select(n => n.Envoy.GetValidDeclaredElement()).Cast<INamespace>().Select(n => n.QualifiedName).ToList();
        Assert.Contains("JetBrains.DotPeek.ExplorerNodesModel.Nodes", namespaces);

        var references = children.OfType<AssemblyReferencesFolderNode>().Single().GetChildren().Cast<AssemblyReferenceNode>();
        var platform = references.Single(r => r.Reference.ReferenceTarget.AssemblyName.Name == "JetBrains.Platform");
        Assert.Equal("JetBrains.Platform", platform.Reference.ResolveResult().AssemblyName.Name);

        var resources = children.OfType<ResourcesFolderNode>().Single().GetChildren().Cast<ResourceNode>();
        Assert.Contains(resources, r => r.Disposition.ResourceName == "JetBrains.DotPeek.resources.PredefinedAssemblyExplorerSettings.xml");
      });
    }

    /// <summary>
    /// The tree of the manager made at start is kept in the settings: when the program opens its solution again, the new
    /// manager's tree holds what was added before, less a file that is gone (an assembly list, `.dpl`, is the same XML; its
    /// Open and Save actions work on the explorer's window, which needs WPF).
    /// </summary>
    [Fact]
    public void TreeIsKeptInTheSettingsAcrossStartsLeavingOutWhatIsGone()
    {
      var gone = Path.Combine(ProgramRun.NewHome(), "Gone.dll");
      File.Copy(ourProgram.FullPath, gone);
      var platform = ourProgram.Directory.Combine("JetBrains.Platform.dll");
      string[] added = null, kept = null;
      InSolution(solution =>
      {
        Func<ISolution, string[]> keptPaths = s => XDocument.Parse(s.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide)
          .GetValue((AssemblyExplorerSettings x) => x.Model)).Root.Elements().Select(e => (string) e.Attribute("Path")).ToArray();
        solution.GetComponent<IAssemblyExplorerManager>().AddItemsByPath(new[] { ourProgram, FileSystemPath.Parse(gone) });
        added = keptPaths(solution);
        File.Delete(gone);
        var solutions = Shell.Instance.GetComponent<SolutionManagerImpl>();
        solutions.OpenExistingSolution(solution.SolutionFilePath);
        // The tree is written to the settings on each change: one more item gives the whole tree of the new manager.
        var reopened = solutions.CurrentSolution.Value;
        reopened.GetComponent<IAssemblyExplorerManager>().AddItemsByPath(platform);
        kept = keptPaths(reopened);
      });
      Assert.Equal(new[] { ourProgram.FullPath, gone }, added);
      Assert.Equal(new[] { ourProgram.FullPath, platform.FullPath }, kept);
    }

    /// <summary>
    /// File's Open... (Ctrl+O), run by its id as the menu runs it, is the program's handler of adding items: the file chosen in
    /// its dialog, answered as a user would, joins the tree's root.
    /// </summary>
    [Fact, Trait("Needs", "Display")]
    public void OpenAddsTheFileChosenInItsDialogToTheTree()
    {
      FileSystemPath[] roots = null;
      InSolution(solution =>
      {
        using (SaveAsTests.Answer(dialog =>
        {
          SaveAsTests.Find(dialog, c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = ourProgram.FullPath;
          ((Button) SaveAsTests.Find(dialog, c => c is Button && c.Text.Replace("&", "") == "Open")).PerformClick();
        }))
          Assert.True(Shell.Instance.GetComponent<IActionManager>().ExecuteActionIfAvailable("AssemblyExplorerAddItems"));
        roots = Explorer(solution).AssemblyExplorerModel.Root.PersistentChildren.OfType<IFileSystemPathNode>().Select(n => n.Path).ToArray();
      });
      Assert.Equal(new[] { ourProgram }, roots);
    }

    [Fact]
    public void TypesHoldMembersAndBaseTypesAndLocateFindsAMembersNode()
    {
      InSolution(solution =>
      {
        var explorer = Explorer(solution, ourProgram);
        var ns = explorer.AssemblyExplorerModel.Root.GetChildren().Single().GetChildren().OfType<DeclaredElementNode>()
          .Single(n => ((INamespace) n.Envoy.GetValidDeclaredElement()).QualifiedName == "JetBrains.DotPeek.AssemblyExplorer");
        var type = ns.GetChildren().OfType<DeclaredElementNode>().Single(n => n.Envoy.GetValidDeclaredElement().ShortName == "AssemblyExplorerManager");
        var typeChildren = type.GetChildren();
        Assert.Contains(typeChildren, n => n is BaseTypesNode);
        // A class whose one supertype is a class, not the implicit object, has it under Base Types.
        var derived = ns.GetChildren().OfType<DeclaredElementNode>().Single(n => n.Envoy.GetValidDeclaredElement().ShortName == "AssemblyExplorerToolWindowDescriptor");
        var baseType = (ITypeElement) derived.GetChildren().OfType<BaseTypesNode>().Single().GetChildren().OfType<DeclaredElementNode>().Single().Envoy.GetValidDeclaredElement();
        // That of another assembly, which the tree does not hold, is taken in that assembly's module (the reference resolved), where Locate finds it.
        Assert.Equal("JetBrains.Platform", ((IAssemblyPsiModule) baseType.Module).Assembly.Name);
        var member = typeChildren.OfType<DeclaredElementNode>().Select(n => n.Envoy.GetValidDeclaredElement()).OfType<ITypeMember>().Single(m => m.ShortName == "ResetVisibleAssemblies");

        var located = ExplorerModelManager.GetInstance(solution).LocateNodes(member, explorer.AssemblyExplorerTreeModel).Single();
        Assert.Equal(member, ((DeclaredElementNode) located.DataValue).Envoy.GetValidDeclaredElement());

        // Captions as the panel asks them of the program's presenter (by tree node) and by value.
        Func<object, string> caption = value =>
        {
          var item = new PresentableItem();
          explorer.Presenter.UpdateItem(value, located, item, null);
          return item.RichText?.Text;
        };
        Assert.Equal("ResetVisibleAssemblies()", caption(located));
        Assert.Equal("AssemblyExplorerManager", caption(type));
        Assert.Equal("JetBrains.DotPeek.AssemblyExplorer", caption(ns));
      });
    }

    /// <summary>
    /// A type node opened through the descriptor is decompiled to C# into the solution's decompilation cache (the editor that shows
    /// it is WPF). After Show Compiler-Generated Code is toggled through the action manager, opening it again gives the changed text.
    /// The assembly's file node opens its information, the assembly's attributes, the same way.
    /// </summary>
    [Fact]
    public void OpeningATypeNodeDecompilesItsSourceShapedByTheDecompilerOptions()
    {
      InSolution(solution =>
      {
        var descriptor = Explorer(solution, ourProgram);
        var actions = Shell.Instance.GetComponent<IActionManager>();
        UseSymbolFiles(false);
        var ns = descriptor.AssemblyExplorerModel.Root.GetChildren().Single().GetChildren().OfType<DeclaredElementNode>()
          .Single(n => ((INamespace) n.Envoy.GetValidDeclaredElement()).QualifiedName == "JetBrains.DotPeek.AssemblyExplorer");
        var type = (ITypeElement) ns.GetChildren().OfType<DeclaredElementNode>().Select(n => n.Envoy.GetValidDeclaredElement()).Single(e => e.ShortName == "AssemblyExplorer");
        var node = ExplorerModelManager.GetInstance(solution).LocateNodes(type, descriptor.AssemblyExplorerTreeModel).Single();
        DecompilationCacheItem file = null;
        Func<string> open = () =>
        {
          descriptor.Navigate(node, null, true);
          file = solution.GetComponent<IDecompilationCache>().GetCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId,
            ((IAssemblyPsiModule) type.Module).Assembly, "t." + type.ClrName, "AssemblyExplorer.cs");
          return File.ReadAllText(file.Location.FullPath);
        };

        var source = open();
        Assert.Contains("public class AssemblyExplorer", source);
        Assert.Contains("public AssemblyExplorerDescriptor Descriptor", source);
        Assert.Contains("public void NavigateToTreeModelNode(TreeModelNode node)", source);

        // Locate (the menus' item, run by id) from the file's editor takes the file's assembly.
        Assert.True(((ActionManager) actions).ExecuteActionIfAvailable(actions.Defs.GetActionDefById("LocateInSolutionOrAssemblyExplorer"), InEditor(solution, file.Location)));
        // An editor made for the file takes the text that the file holds now (the document manager's, which the editor factories ask).
        var document = solution.GetComponent<DocumentManager>().GetOrCreateDocument(solution.FindProjectItemsByLocation(file.Location).OfType<IProjectFile>().Single());
        Assert.Equal(source, document.GetText());
        // The toggle writes the file anew, and the document made before, which an open tab shows, takes its text.
        Assert.True(actions.ExecuteActionIfAvailable("ShowCompilerGeneratedCode"));
        var changed = File.ReadAllText(file.Location.FullPath);
        Assert.NotEqual(source.Contains("BackingField"), changed.Contains("BackingField"));
        Assert.Equal(changed, document.GetText());
        descriptor.Navigate(descriptor.AssemblyExplorerTreeModel.Roots.Single(), null, true);
        var info = solution.GetComponent<IDecompilationCache>().GetCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId,
          ((IAssemblyPsiModule) type.Module).Assembly, "AssemblyInfo", "AssemblyInfo.cs");
        Assert.Contains("[assembly: AssemblyTitle(", File.ReadAllText(info.Location.FullPath));
      });
    }

    /// <summary>
    /// Back and forward go among the places that navigation went to: after two types are opened, back (the action run by its
    /// id) goes to the first, where it is offered no more and forward is; the mouse's forward button goes to the second again.
    /// Forward's text is the program's own, as is a message that holds its value.
    /// </summary>
    [Fact]
    public void BackAfterTwoNavigationsGoesToTheFirstPlace()
    {
      InSolution(solution =>
      {
        var ns = Explorer(solution, ourProgram).AssemblyExplorerModel.Root.GetChildren().Single().GetChildren().OfType<DeclaredElementNode>()
          .Single(n => ((INamespace) n.Envoy.GetValidDeclaredElement()).QualifiedName == "JetBrains.DotPeek.AssemblyExplorer");
        var types = ns.GetChildren().OfType<DeclaredElementNode>().Select(n => n.Envoy.GetValidDeclaredElement())
          .Where(e => e.ShortName == "AssemblyExplorer" || e.ShortName == "AssemblyExplorerManager");
        var actions = Shell.Instance.GetComponent<IActionManager>();
        Assert.False(actions.ExecuteActionIfAvailable("DotPeekNavigateBackward"));
        foreach (var type in types)
          solution.GetComponent<NavigationManager>().Navigate(type, NavigationOptions.FromWindowContext(null, "Test"));

        Assert.False(actions.ExecuteActionIfAvailable("DotPeekNavigateForward"));
        // The program's texts, read through the culture context that the host sets: an action's, and a message with its value.
        Assert.Equal("Navigate Forward", actions.Defs.GetActionDefById("DotPeekNavigateForward").Text);
        Assert.Contains(ourProgram.FullPath, Resources.Strings.File_CannotBeSaved_Text.Format(ourProgram.FullPath));
        Assert.True(actions.ExecuteActionIfAvailable("DotPeekNavigateBackward"));
        Assert.False(actions.ExecuteActionIfAvailable("DotPeekNavigateBackward"));
        var forwardButton = Message.Create(IntPtr.Zero, (int) WindowsMessages.WM_XBUTTONDOWN, (IntPtr) (2 << 16), IntPtr.Zero);
        Assert.True(Shell.Instance.GetComponent<StandaloneShortcutManager>().ProcessMessage(ref forwardButton));
        Assert.False(actions.ExecuteActionIfAvailable("DotPeekNavigateForward"));
      });
    }

    [Fact]
    public void GacScannerListsTheGacAndTheResolverFindsAReferenceThere()
    {
      InSolution(solution =>
      {
        var gac = solution.GetComponent<PlatformManager>().Gac40Path;
        var xml = Shell.Instance.GetComponent<GacScanner>().GetItemsImmediate().First(item => item.Name == "System.Xml");
        Assert.StartsWith(gac.FullPath, xml.Location);

        var resolver = solution.GetComponent<DotPeekAssemblyToAssemblyReferencesResolver>();
        Assert.Contains(FileSystemPath.Parse(xml.Location), resolver.ResolveReference(new[] { ourProgram }, AssemblyNameInfo.Parse("System.Xml")));

        // A reference that no candidate matches in full is taken by its name alone.
        Assert.Equal(FileSystemPath.Parse(xml.Location), solution.GetComponent<DotPeekAssemblyToAssemblyResolveManager>()
          .ResolveReference(new[] { ourProgram }, AssemblyNameInfo.Parse("System.Xml, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0000000000000000")));

        // The File menu's Open From submenu holds the item whose id the program's Open from GAC handler takes.
        var defs = Shell.Instance.GetComponent<IActionManager>().Defs;
        Assert.Contains(defs.GetActionDef<JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu.AssemblyExplorerActionBarOpenFromActionGroup>().Children,
          item => item.ActionId == defs.GetActionDef<OpenFromGacActionHandler>().ActionId);
      });
    }

    /// <summary>Open from GAC (File > Open From's item, run by its id) runs the program's handler of the same id, not itself.</summary>
    [Fact]
    public void OpenFromGacItemRunsTheProgramsHandlerOfItsId()
    {
      InSolution(solution =>
      {
        var actions = (ActionManager) Shell.Instance.GetComponent<IActionManager>();
        var item = actions.Defs.GetActionDef<JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Menu.OpenFromGacAction>();
        Assert.False(actions.ExecuteActionIfAvailable(item, new DataRuleList()));
        Assert.True(actions.ExecuteActionIfAvailable(item, actions.DataContexts.CreateOnActiveControl(Lifetime.Eternal)));
      });
    }

    [Fact]
    public void RegisterWritesAndUnregisterRemovesTheRegistryKeys()
    {
      var home = ProgramRun.NewHome();
      var record = Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "classes", "applications", "jetbrains.dotpeek.exe");
      var verbs = Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "classes", "dllfile", "shell");
      var register = new ProgramRun(home, "/register", "/quiet");
      try
      {
        Assert.True(register.WaitFor("Shutting down"), register.Output);
        Assert.Contains(ProgramRun.ExePath, File.ReadAllText(Path.Combine(record, "shell", "open", "command", "values.xml")));
        Assert.Single(Directory.GetDirectories(verbs));
        using (var unregister = new ProgramRun(home, "/unregister", "/quiet"))
        {
          Assert.True(unregister.WaitFor("Shutting down"), unregister.Output);
          Assert.False(Directory.Exists(record));
          Assert.Empty(Directory.GetDirectories(verbs));
        }
      }
      finally
      {
        register.Dispose();
      }
    }
  }
}
