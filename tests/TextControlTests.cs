/*
 * Tests of the standalone text control's editor services, each building its inputs and checking
 * what comes back. The hint test fills a range container with highlighters over a two-line
 * document and asks the hint container for the hint at a position. The word-wrap test runs the
 * ToggleWordWrap action on the host's main loop and reads the setting before and after. The
 * outlining test adds a C# file to the solution's misc files project, takes the language the
 * provider picks for its document, and checks the folds its outliner makes.
 */
using System;
using System.IO;
using System.Linq;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel;
using JetBrains.DocumentModel.Impl;
using JetBrains.ProjectModel;
using JetBrains.Standalone.Ide.Syntax;
using JetBrains.Standalone.TextControl;
using JetBrains.Standalone.TextControl.Services.HighlightCurrentLine;
using JetBrains.Standalone.TextControl.Services.Syntax;
using JetBrains.TextControl.Data;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.Util;
using Xunit;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class TextControlTests
  {
    /// <summary>
    /// A highlighter that carries only a range and a tooltip; every other member is null, zero or
    /// true, so only the tooltip and range can shape a hint.
    /// </summary>
    private class Highlighter : IHighlighter
    {
      public Highlighter(IDocument document, int start, int end, string toolTip)
      {
        Document = document;
        Range = new TextRange(start, end);
        ToolTip = toolTip;
      }

      public IDocument Document { get; }
      public TextRange Range { get; }
      public string ToolTip { get; }
      public string AttributeId => null;
      public TextAttributes Attributes => null;
      public int Layer => 0;
      public bool IsValid => true;
      public IGutterMark GutterMark => null;
      public IGutterMarkInfo GutterMarkInfo => null;
    }

    [Fact]
    public void HintJoinsTheTooltipsOverThePositionAndNarrowsToTheirIntersection()
    {
      var document = new DocumentImpl(new string('a', 20) + "\n" + new string('b', 40));
      var locks = new ShellLocks();
      var highlighters = new RangeableContainer<IHighlighter, DefaultRangeableSet<IHighlighter>>(document, locks, DefaultRangeableSet<IHighlighter>.Factory);
      highlighters.Add(new Highlighter(document, 10, 30, "first"));
      highlighters.Add(new Highlighter(document, 20, 40, "second"));
      // Covers every position but has no tooltip, so it adds nothing to a hint.
      highlighters.Add(new Highlighter(document, 0, 50, null));
      // Starts past the first line's end, so it does not cover offset 25 and stays out of that
      // hint.
      highlighters.Add(new Highlighter(document, 31, 35, "elsewhere"));
      var editorDocument = new CodeDocument();
      editorDocument.SetText(document.GetText());
      var snapshot = editorDocument.CurrentSnapshot;
      var hints = new SyntaxEditorHintContainer(locks, document, highlighters);

      var hint = hints.GetHint(new ActiproSoftware.Text.TextPosition(1, 4), snapshot);

      Assert.Equal("first" + Environment.NewLine + "second", hint.Text);
      // The hint's range is the intersection of the two tooltip ranges: 10–30 and 20–40 give
      // 20–30.
      Assert.Equal(20, hint.Range.StartOffset);
      Assert.Equal(30, hint.Range.EndOffset);
      // Offset 45 lies only under the tooltip-less highlighter, so there is no hint.
      Assert.Null(hints.GetHint(snapshot.OffsetToPosition(45), snapshot));
    }

    [Fact]
    public void WordWrapToggleIsRegisteredAtStartAndFlipsTheSetting()
    {
      bool before = true, after = false, executed = false;
      // RunHost gives the host fresh settings folders, so the setting starts at its default here.
      ShellActionsTests.OnMainLoop(() =>
      {
        var settings = Shell.Instance.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        before = settings.GetValue((StandaloneTextControlSettings x) => x.WordWrap);
        executed = Shell.Instance.GetComponent<IActionManager>().ExecuteActionIfAvailable("ToggleWordWrap");
        after = settings.GetValue((StandaloneTextControlSettings x) => x.WordWrap);
      });
      Assert.True(executed);
      // Word wrap is off by default, and one toggle turns it on.
      Assert.False(before);
      Assert.True(after);
    }
  
    /// <summary>
    /// A C# file of the open solution gets the language of its file type, which folds C# on braces and comments, namespace braces marked;
    /// other documents get the common language.
    /// </summary>
    [Fact]
    public void CSharpFileIsFoldedOnBracesAndCommentsWithNamespaceBracesMarked()
    {
      // The braces inside the string and after the line comment must not open or close folds: only
      // five nodes are expected.
      const string code = "namespace A.B\n{\n  /// <summary>\n  /// Doc.\n  /// </summary>\n  class C\n  {\n    /* one\n       two */\n    void M() { var s = \"}\"; } // }\n  }\n}\n";
      string key = null, commonKey = null;
      object provider = null, currentLine = null;
      System.Collections.Generic.IReadOnlyList<IOutliningNode> nodes = null;
      var path = Path.Combine(ProgramRun.NewHome(), "A.cs");
      File.WriteAllText(path, code);
      AssemblyExplorerTests.InSolution(solution =>
      {
        // The project file that the editor manager and the recent-files tracker add for a file they open.
        IProjectFile file;
        // The file must be part of the solution before a document is made for it, or its C# file
        // type would not pick the language.
        using (var cookie = solution.CreateTransactionCookie(DefaultAction.Commit, "Test"))
          file = cookie.AddFile(solution.MiscFilesProject, FileSystemPath.Parse(path));
        var languages = Shell.Instance.GetComponent<ActiproSyntaxLanguageProvider>();
        provider = languages;
        var language = languages.GetLanguage(solution.GetComponent<DocumentManager>().GetOrCreateDocument(file));
        key = language.Key;
        // The text control creator sets the current-line toggle of the language of each editor it makes.
        currentLine = language.GetService<ICurrentLineHighlighter>();
        var document = new CodeDocument { Language = language };
        document.SetText(code);
        nodes = language.GetService<IOutliner>().GetOutliningSource(document.CurrentSnapshot).Nodes;
        // A document made outside the solution has no file type, so it falls back to the common
        // language.
        commonKey = languages.GetLanguage(new DocumentImpl("text")).Key;
      });
      Assert.IsType<ActiproSyntaxLanguageProviderIde>(provider);
      Assert.Equal("CSHARP", key);
      Assert.NotNull(currentLine);
      Assert.Equal("ActiproSyntaxLanguage", commonKey);
      Assert.Equal(new[] { "Namespace", "XmlCommentDefinition", "CurlyBrace", "MultiLineComment", "CurlyBrace" }, nodes.Select(n => n.Definition.Key));
      Assert.False(nodes[0].Definition.IsImplementation);
      // The namespace fold is not an implementation fold and runs to just past the file's last
      // brace.
      Assert.Equal(code.LastIndexOf('}') + 1, nodes[0].EndOffset);
      // The XML doc comment fold ends where the class line starts, after the comment's line break.
      Assert.Equal(code.IndexOf("  class", StringComparison.Ordinal), nodes[1].EndOffset);
      // The class fold ends just past the class's closing brace, so the braces in the string and
      // the line comment were skipped.
      Assert.Equal(code.LastIndexOf("  }", StringComparison.Ordinal) + 3, nodes[2].EndOffset);
      Assert.Equal(code.IndexOf("two */", StringComparison.Ordinal) + 6, nodes[3].EndOffset);
      Assert.True(nodes[3].Definition.IsDefaultCollapsed);
    }
  }
}
