/*
 * Builds a one-file NuGet package, opens it beside the program's exe in an Assembly Explorer, and,
 * for five nodes in turn, asks every IPropertiesWindowDataProvider for data, expecting exactly one
 * non-null answer per node. Each answer is flattened through TypeDescriptor into a map from
 * property name to value, kept in node order: assembly, references folder, its first reference,
 * last namespace, package. The maps are checked after the session against metadata read directly
 * from the exe and against the values set on the package builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class PropertiesTests
  {
    /// <summary>
    /// The Properties window's data (the window is WPF; one of its providers answers) of the Assembly Explorer's node selected: an assembly's name, MVID and runtime;
    /// its references folder, a reference and a namespace; a NuGet package's id, version and authors.
    /// </summary>
    [Fact]
    public void PropertiesWindowShowsTheDataOfTheNodeSelected()
    {
      // ExePath walks up from the test folder to the one holding Directory.Build.props, so the
      // built exe must be present there.
      var path = ProgramRun.ExePath;
      var builder = new NuGet.PackageBuilder { Id = "Sample.Package", Version = new NuGet.SemanticVersion("1.2.3"), Description = "A sample" };
      builder.Authors.Add("Ann");
      builder.Authors.Add("Bob");
      // This test assembly is the package's only file, placed under lib\net48.
      builder.Files.Add(new NuGet.PhysicalPackageFile { SourcePath = typeof(PropertiesTests).Assembly.Location, TargetPath = @"lib\net48\Sample.dll" });
      var nupkg = Path.Combine(ProgramRun.NewHome(), "Sample.nupkg");
      using (var stream = File.Create(nupkg))
        builder.Save(stream);
      var shown = new List<Dictionary<string, object>>();
      string nsName = null;
      AssemblyExplorerTests.InSolution(solution =>
      {
        var roots = AssemblyExplorerTests.Explorer(solution, FileSystemPath.Parse(path), FileSystemPath.Parse(nupkg)).AssemblyExplorerTreeModel.Roots.ToArray();
        // Single throws unless the assembly node has exactly one references folder.
        var references = roots[0].Children.Single(n => n.DataValue is AssemblyReferencesFolderNode);
        // The last declared-element child is treated as a namespace; the cast to INamespace throws
        // if it is not one.
        var ns = roots[0].Children.Last(n => n.DataValue is DeclaredElementNode);
        nsName = ((INamespace) ((DeclaredElementNode) ns.DataValue).Envoy.GetValidDeclaredElement()).QualifiedName;
        foreach (var node in new[] { roots[0], references, references.Children.First(), ns, roots[1] })
        {
          // Single throws if no provider, or more than one, answers for a node.
          var data = solution.GetComponents<IPropertiesWindowDataProvider>().Select(p => p.PresentData(AssemblyExplorerTests.Selected(node))).Single(d => d != null);
          shown.Add(TypeDescriptor.GetProperties(data).Cast<PropertyDescriptor>().ToDictionary(p => p.Name, p => p.GetValue(data)));
        }
      });

      using (var reader = new PEReader(File.OpenRead(path)))
      {
        var metadata = reader.GetMetadataReader();
        // The MVID is expected as the GUID's hyphenated form in uppercase, e.g.
        // 0f8fad5b-d9cb-469f-a165-70867728950e shown as 0F8FAD5B-D9CB-469F-A165-70867728950E.
        Assert.Equal(metadata.GetGuid(metadata.GetModuleDefinition().Mvid).ToString().ToUpperInvariant(), shown[0]["MVID"]);
        Assert.Equal(metadata.GetAssemblyDefinition().GetAssemblyName().FullName, shown[0]["Name"]);
        // The references folder shows the full name of the assembly that owns it.
        Assert.Equal(metadata.GetAssemblyDefinition().GetAssemblyName().FullName, shown[1]["Name"]);
        // The first reference only has to match one of the exe's references, since the order of
        // the folder's children is not asserted.
        Assert.Contains(shown[2]["Assembly"], metadata.AssemblyReferences.Select(r => metadata.GetAssemblyReference(r).GetAssemblyName().FullName));
      }
      Assert.Equal("v4.0.30319 / Any CPU", shown[0]["Runtime"]);
      Assert.Equal(".NETFramework v4.8", shown[0]["Platform"]);
      // The prefix fits an AssemblyRef token (table 0x23 in ECMA-335) with a row below 0x100, e.g.
      // 23000001.
      Assert.StartsWith("230000", (string) shown[2]["Token"]);
      Assert.Equal(nsName, shown[3]["QualifiedName"]);
      Assert.Equal("Sample.Package", shown[4]["Id"]);
      Assert.Equal("1.2.3", shown[4]["Version"]);
      // Authors are joined by a comma with no space, in the order they were added.
      Assert.Equal("Ann,Bob", shown[4]["Authors"]);
      Assert.Equal(nupkg, shown[4]["FullPath"]);
    }
  }
}
