using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.PdbLog;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;
using Xunit;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class SymbolFileSourcesTests
  {
    /// <summary>
    /// With sources from symbol files on, opening a type's node opens the source that the PDB beside its assembly names (written by
    /// Generate PDB, its sources since moved), through the folder substitution that the Decompiler page stores; the PDB access log lists
    /// the lookup. With the option off the type is decompiled.
    /// </summary>
    [Fact]
    public void OpeningATypeNodeOpensTheSourceThatItsPdbNamesAfterTheFolderSubstitutions()
    {
      var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      var library = FileSystemPath.Parse(Path.Combine(folder, "System.Buffers.dll"));
      Directory.CreateDirectory(folder);
      File.Copy(Path.Combine(Path.GetDirectoryName(ProgramRun.ExePath), library.Name), library.FullPath);
      var sources = library.Directory.Combine(library.NameWithoutExtension);
      var moved = folder + "-moved";
      PdbSpecificLogger log = null;
      AssemblyExplorerTests.InSolution(solution =>
      {
        log = Shell.Instance.GetComponent<PdbSpecificLogger>();
        using (var cookie = solution.GetComponent<AssemblyCollection>().AddRef(library, "Test"))
          solution.GetComponent<PdbGenerationManager>().Export(cookie.AssemblyFile, library.ChangeExtension(".pdb"));
        Directory.Move(sources.FullPath, moved);
        // What the page's Advanced dialog gives it, written through the options dialog's context and committed by its OK.
        var dialog = new OptionsDialogModel(Shell.Instance.Components);
        FolderSubstitution.ToSettings(dialog.Context, dialog.Context.Schema.GetIndexedEntry((PdbNavigationSettings s) => s.FolderSubstitutions),
          new[] { new FolderSubstitution(sources.FullPath, moved) });
        Assert.True(dialog.Ok());

        var descriptor = AssemblyExplorerTests.Explorer(solution, library);
        var type = (ITypeElement) descriptor.AssemblyExplorerModel.Root.GetChildren().Single().GetChildren().OfType<DeclaredElementNode>()
          .SelectMany(ns => ns.GetChildren().OfType<DeclaredElementNode>()).Select(n => n.Envoy.GetValidDeclaredElement()).Single(e => e.ShortName == "ArrayPool");
        var node = ExplorerModelManager.GetInstance(solution).LocateNodes(type, descriptor.AssemblyExplorerTreeModel).Single();
        DecompilationCacheItem Decompiled() => solution.GetComponent<IDecompilationCache>().GetCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId,
          ((IAssemblyPsiModule) type.Module).Assembly, "t." + type.ClrName, "ArrayPool.cs");

        descriptor.Navigate(node, null, true);
        Assert.Null(Decompiled());
        // An async method and an iterator property of these tests open at their bodies, which their state machines' MoveNext hold, in the
        // source that their own PDB names.
        var tests = AssemblyExplorerTests.Explorer(solution, FileSystemPath.Parse(GetType().Assembly.Location)).AssemblyExplorerModel.Root.GetChildren().Last()
          .GetChildren().OfType<DeclaredElementNode>().Single(n => ((INamespace) n.Envoy.GetValidDeclaredElement()).QualifiedName == GetType().Namespace)
          .GetChildren().OfType<DeclaredElementNode>().Single(n => n.Envoy.GetValidDeclaredElement().ShortName == GetType().Name);
        foreach (var (name, statement) in new[] { (nameof(AnswerAsync), "return await"), (nameof(Names), "yield return") })
        {
          var member = tests.GetChildren().OfType<DeclaredElementNode>().Select(n => n.Envoy.GetValidDeclaredElement()).Single(e => e.ShortName == name);
          descriptor.Navigate(ExplorerModelManager.GetInstance(solution).LocateNodes(member, descriptor.AssemblyExplorerTreeModel).Single(), null, true);
          var place = AssemblyExplorerTests.LastPlace(solution);
          var source = File.ReadAllText(place.Path.FullPath);
          Assert.Equal(GetType().Name + ".cs", place.Path.Name);
          Assert.Equal(source.LastIndexOf('{', source.LastIndexOf(statement)), place.Range.StartOffset);
        }
        AssemblyExplorerTests.UseSymbolFiles(false);
        descriptor.Navigate(node, null, true);
        Assert.Contains("class ArrayPool<T>", File.ReadAllText(Decompiled().Location.FullPath));
      });
      Assert.Contains("PDB found for " + library.FullPath + ": " + library.ChangeExtension(".pdb").FullPath, log.LogEntries);
      Assert.Contains(log.LogEntries, entry => entry.StartsWith("Source document of " + "System.Buffers.ArrayPool`1 found: " + moved + "/"));
    }

    /// <summary>An async method: its body is its state machine's MoveNext.</summary>
    private static async Task<int> AnswerAsync()
    {
      return await Task.FromResult(42);
    }

    /// <summary>An iterator property: its getter's body is its state machine's MoveNext.</summary>
    private static IEnumerable<string> Names
    {
      get
      {
        yield return nameof(Names);
      }
    }
  }
}
