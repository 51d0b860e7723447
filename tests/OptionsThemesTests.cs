using System;
using System.IO;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using System.Linq.Expressions;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Utils;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Features.Navigation.Features.FindUsages;
using JetBrains.Application.UI.Components.Theming;
using JetBrains.Application.UI.Theming;
using JetBrains.DataFlow;
using System.Linq;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.DotPeek.Options.Pages;
using JetBrains.DotPeek.Options.Pages.ViewModel;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.DotPeek.ReSharper;
using JetBrains.DotPeek.Theming;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Psi.Format;
using JetBrains.Standalone.Shell.Components.Theming;
using JetBrains.UI.Components.Theming;
using JetBrains.Util;
using JetBrains.Util.Media;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class OptionsThemesTests
  {
    /// <summary>The options of the solution's decompiler (the program's) follow each setting as it changes; an assembly that asks
    /// disassemblers to leave it (SuppressIldasm) is decompiled without its bodies until the options allow them.</summary>
    [Fact]
    public void DecompilerOptionsFollowEveryDecompilerSetting()
    {
      var dll = Path.Combine(ProgramRun.NewHome(), "Protected.dll");
      new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters { OutputAssembly = dll },
        "[module: System.Runtime.CompilerServices.SuppressIldasm] public class Protected { public int F() { return 42; } }");
      AssemblyExplorerTests.InSolution(solution =>
      {
        var module = (AssemblyPsiModule) solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(dll), "test").Assembly.PsiModule;
        var type = module.Wrap(module.TypeSystem.FindType(new FullTypeName("Protected")).GetDefinition());
        Func<string> text = () => File.ReadAllText(((FileSystemPathNavigator.FileNavigationPoint) solution.GetComponent<NavigationManager>().GetNavigationPoints(type).Single()).Path.FullPath);
        Assert.Contains("public int F();", text());
        var translatorOptions = solution.GetComponent<DotPeekTranslatorOptions>();
        var changes = 0;
        translatorOptions.OptionsChanged.Advise(solution.GetLifetime(), () => changes++);
        var store = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        store.SetValue((DecompilerSettings x) => x.IndentStyle, IndentStyle.Tab);
        store.SetValue((DecompilerSettings x) => x.IndentSize, 2);
        store.SetValue((DecompilerSettings x) => x.UseWithExpressions, false);
        store.SetValue((DecompilerSettings x) => x.DecompileProtectedAssemblies, true);
        var options = translatorOptions.GetOptions();
        Assert.True(options.FormatterOptions.UseTabs);
        Assert.Equal(2, options.FormatterOptions.IndentSize);
        Assert.False(options.UseWithExpressions);
        Assert.True(options.DecompileProtectedAssemblies);
        Assert.Contains("return 42;", text());
        Assert.Equal(4, changes);
      });
    }

    /// <summary>The options dialog of the running program: its pages as a tree (no internal page outside the internal mode), a page made with
    /// the dialog's context, whose edits reach the settings store on OK and not on Cancel. The shortcuts set at start: the VS scheme, chosen
    /// when none is, in the settings entry that the General page reads, and the scheme chosen there kept in it; Open from GAC gets
    /// Ctrl+Shift+O in both schemes, Go to String a key of its own in each, Find Usages Shift+F12 in VS only.</summary>
    [Fact]
    public void OptionsDialogListsThePagesForTheModeAndCommitsTheirEditsOnOk()
    {
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var store = shell.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        var dialog = new OptionsDialogModel(shell.Components);
        string Tree(OptionsPageEntity parent) => string.Join(" ", dialog.GetChildren(parent).Select(p => p.Attribute.Id + (dialog.GetChildren(p).Any() ? "(" + Tree(p) + ")" : "")));
        Assert.Equal("Environment(EnvironmentEditor EnvironmentGeneral EnvironmentViewer Plugins EnvironmentTabsAndWindows ProductFeedback WebProxySettings) Decompiler AssemblyDiff SymbolServer", Tree(null));

        var decompiler = dialog.GetChildren(null).Single(p => p.Attribute.Id == "Decompiler");
        OptionEntityValue<bool> Row(OptionsDialogModel d) => (OptionEntityValue<bool>) ((SimpleOptionsPage) d.GetPage(decompiler)).OptionEntities.Single(o => o.Text == "Show _compiler-generated code");
        var indentSize = ((SimpleOptionsPage) dialog.GetPage(decompiler)).OptionEntities.Single(o => o.Text == "Indent size:");
        try
        {
          Row(dialog).Value.Value = true;
          dialog.Context.SetValue((DecompilerSettings x) => x.IndentStyle, IndentStyle.Tab);
          Assert.False(indentSize.IsEnabledProperty.Value);
          Assert.False(store.GetValue((DecompilerSettings x) => x.ShowCompilerGeneratedCode));
          Assert.True(dialog.Ok());
          Assert.True(store.GetValue((DecompilerSettings x) => x.ShowCompilerGeneratedCode));
          Assert.Equal(IndentStyle.Tab, store.GetValue((DecompilerSettings x) => x.IndentStyle));

          var cancelled = new OptionsDialogModel(shell.Components);
          Row(cancelled).Value.Value = false;
          cancelled.Cancel();
          Assert.True(store.GetValue((DecompilerSettings x) => x.ShowCompilerGeneratedCode));
        }
        finally
        {
          store.ResetValue((DecompilerSettings x) => x.ShowCompilerGeneratedCode);
          store.ResetValue((DecompilerSettings x) => x.IndentStyle);
        }

        var actions = (ActionManager) shell.GetComponent<IActionManager>();
        string[] Keys<T>() where T : IAction => actions.Shortcuts.GetShortcutsWithScopes(actions.Defs.GetActionDef<T>()).Select(p => p.First.Text).ToArray();
        Assert.Equal(ShortcutScheme.VS, actions.Shortcuts.CurrentScheme);
        Assert.Equal("VS", store.GetValue((UserInterfaceSettings s) => s.ShortcutSchemeName));
        Assert.Contains("Control+Shift+O", Keys<OpenFromGacActionHandler>());
        Assert.Contains("Control+Alt+T", Keys<GotoStringAction>());
        Assert.Contains("Shift+F12", Keys<FindUsagesAction>());
        actions.Shortcuts.SelectShortcutScheme(ShortcutScheme.Idea);
        Assert.Equal("Idea", store.GetValue((UserInterfaceSettings s) => s.ShortcutSchemeName));
        Assert.Contains("Control+Shift+O", Keys<OpenFromGacActionHandler>());
        Assert.Contains("Control+Alt+N", Keys<GotoStringAction>());
        Assert.DoesNotContain("Shift+F12", Keys<FindUsagesAction>());
      });
    }

    [Fact]
    public void SymbolServerPageStoresOnlyAPortTextThatFits()
    {
      ShellActionsTests.OnMainLoop(() =>
      {
        var dialog = new OptionsDialogModel(global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.Components);
        var page = (DotPeekSymbolServerPage) dialog.GetPage(dialog.GetChildren(null).Single(p => p.Attribute.Id == "SymbolServer"));
        var portText = page.CustomOptions.OfType<SymbolServerPortViewModel>().Single().PortString;
        portText.Value = "8080";
        Assert.Equal(8080, dialog.Context.GetValue((SymbolServerSettings x) => x.Port));
        portText.Value = "70000";
        portText.Value = "port";
        Assert.Equal(8080, dialog.Context.GetValue((SymbolServerSettings x) => x.Port));
      });
    }

    /// <summary>The internal menu's dumps of actions and shortcuts and of the external sources (each assembly of the solution with its MVID,
    /// then its files; no program here opens the .txt files: that failure, like the one that Throw Exception raises, is logged), and its Open Many Tabs, which opens types of the loaded assemblies where the
    /// context places popups (its files are decompiled into the solution's cache).</summary>
    [Fact]
    public void DumpOfActionsAndShortcutsIsWrittenAndManyTabsOpenThroughTheActionManager()
    {
      var before = new System.Collections.Generic.HashSet<string>(System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.txt"));
      bool dumped = false, thrown = false, many = false, sources = false;
      string cache = null, assembly = null;
      // Once the solution is open the actions run; the tabs open one by one, each on a later turn of the main loop.
      ShellActionsTests.OnMainLoop(() => { }, () =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var solution = shell.GetComponent<JetBrains.ProjectModel.Impl.SolutionManagerImpl>().CurrentSolution.Value;
        if (solution == null) return false;
        if (cache == null)
        {
          AssemblyExplorerTests.UseSymbolFiles(false);
          var actions = shell.GetComponent<IActionManager>();
          dumped = actions.ExecuteActionIfAvailable("DumpDotPeekActionsAndShortcuts");
          thrown = actions.ExecuteActionIfAvailable("ThrowException");
          AssemblyExplorerTests.Explorer(solution, FileSystemPath.Parse(ProgramRun.ExePath));
          var loaded = solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "test").Assembly;
          assembly = "* " + loaded.FullAssemblyName + " " + loaded.Mvid + System.Environment.NewLine + "  - " + ProgramRun.ExePath;
          sources = actions.ExecuteActionIfAvailable("ShowExternalSourcesSupportInformation");
          cache = System.Environment.GetEnvironmentVariable("XDG_DATA_HOME");
          many = actions.ExecuteActionIfAvailable("OpenManyTabs");
        }
        return System.IO.Directory.GetFiles(cache, "*.cs", System.IO.SearchOption.AllDirectories).Length > 10;
      });
      Assert.True(dumped && thrown && many && sources);
      var dumps = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "*.txt").Where(f => !before.Contains(f)).ToArray();
      var texts = dumps.Select(System.IO.File.ReadAllText).ToArray();
      Array.ForEach(dumps, System.IO.File.Delete);
      Assert.Contains(texts, t => t.Contains(assembly));
      var text = Assert.Single(texts, t => t.StartsWith("Scheme: "));
      Assert.Contains("Actions without shortcuts: ", text);
      Assert.Contains("DumpDotPeekActionsAndShortcuts\t \"Dump Actions and Shortcuts\"", text);
    }

    /// <summary>The theme chosen in the settings gives the colours that the shell's colour fillers (the program's) fill a theme with, the tab well's dock site's among them.</summary>
    [Fact]
    public void ThemeSettingChoosesTheColours()
    {
      ShellActionsTests.OnMainLoop(() =>
      {
        var shell = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        Assert.Equal(Theme.Blue, shell.GetComponent<DotPeekThemingConfig>().CurrentTheme.Value);
        shell.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide).SetValue((DotPeekThemeSettings x) => x.ColorTheme, Theme.Dark);
        var theme = new ColorTheme();
        shell.GetComponent<DotPeekThemeColorFiller>().FillColorTheme(theme);
        shell.GetComponent<DotPeekLookupThemeColorFiller>().FillColorTheme(theme);
        Assert.Equal(JetRgbaColor.FromArgb(255, 45, 45, 48), theme.GetColor(StandaloneThemeColor.EnvironmentBackground));
        Assert.Equal(JetRgbaColor.FromArgb(255, 45, 45, 48), theme.GetColor(ThemeColor.ActiProDockSiteBackground));
        Assert.Equal(JetRgbaColor.FromArgb(255, 37, 37, 38), theme.GetColor(LookupThemeColor.LookupWindowBackground));
        // Visual Studio's light theme, as the tab well's theme manager names it when it follows Visual Studio, is the program's Light.
        shell.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide).SetValue((DotPeekThemeSettings x) => x.ColorTheme, Theme.Vs2012);
        shell.GetComponent<DotPeekThemeColorFiller>().FillColorTheme(theme);
        Assert.Equal(JetRgbaColor.FromArgb(255, 239, 239, 242), theme.GetColor(StandaloneThemeColor.EnvironmentBackground));
      });
    }
  }
}
