/*
 * Opens manifest resources from Assembly Explorer nodes and checks the files written for them.
 * Open builds an explorer on one assembly, picks its root by path, navigates to the resource node
 * with the given name and returns the path of the last place navigated to. A .resources string
 * table and a stream-holding .g.resources come back as .resx XML, and an embedded XML file comes
 * back byte for byte. Two external-sources providers are then asked to map the written files back
 * to their assemblies.
 */
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Xml.Linq;
using JetBrains.DotPeek.Features.Resources;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class ResourceNavigationTests
  {
    /// <summary>
    /// A resource node of the Assembly Explorer opens a `.resources` stream as `.resx` text, its strings as values and its streams as file
    /// references; other resources are written as they are. The files are known again as made from their assemblies, each by the provider of its decompiler.
    /// </summary>
    [Fact]
    public void ManifestResourcesOpenAsResxOrAsTheirOwnText()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        FileSystemPath Open(System.Type typeOfAssembly, string resource)
        {
          var explorer = AssemblyExplorerTests.Explorer(solution, FileSystemPath.Parse(typeOfAssembly.Assembly.Location));
          // The tree may hold other roots, so the root is chosen by its full path.
          var root = explorer.AssemblyExplorerTreeModel.Roots.Single(r => ((IFileSystemPathNode) r.DataValue).Path.FullPath == typeOfAssembly.Assembly.Location);
          // Single throws unless exactly one resource under the folder has this exact name.
          explorer.Navigate(root.Children.Single(n => n.DataValue is ResourcesFolderNode).Children.Single(n => ((ResourceNode) n.DataValue).Disposition.ResourceName == resource), null, true);
          return AssemblyExplorerTests.LastPlace(solution).Path;
        }

        var resx = Open(typeof(MetadataReader), "FxResources.System.Reflection.Metadata.SR.resources");
        // Only the .resources extension changes, to .resx.
        Assert.Equal("FxResources.System.Reflection.Metadata.SR.resx", resx.Name);
        Assert.NotEmpty((string) XDocument.Load(resx.FullPath).Root.Elements("data").Single(e => (string) e.Attribute("name") == "ImageTooSmall").Element("value"));
        // The first data element of the .g.resources text is taken as a stream entry.
        var streams = XDocument.Load(Open(typeof(ResxUtil), "JetBrains.DotPeek.g.resources").FullPath).Root.Elements("data").First();
        Assert.StartsWith("System.Resources.ResXFileRef,", (string) streams.Attribute("type"));
        // A stream entry's value is its name plus ";ResourceTypeCode.Stream", e.g. name "a" gives
        // "a;ResourceTypeCode.Stream".
        Assert.Equal(streams.Attribute("name").Value + ";ResourceTypeCode.Stream", (string) streams.Element("value"));
        var xml = Open(typeof(ResxUtil), "JetBrains.DotPeek.resources.PredefinedAssemblyExplorerSettings.xml");
        var embedded = new MemoryStream();
        typeof(ResxUtil).Assembly.GetManifestResourceStream("JetBrains.DotPeek.resources.PredefinedAssemblyExplorerSettings.xml").CopyTo(embedded);
        // The written file must equal, byte for byte, the stream read from the loaded assembly
        // itself.
        Assert.Equal(embedded.ToArray(), File.ReadAllBytes(xml.FullPath));
        Assert.Equal("System.Reflection.Metadata", solution.GetComponent<ResxExternalSourcesProvider>().MapFileToAssembly(resx).Assembly.Name);
        // The plain resource provider declines the .resx file, which the resx provider claims; it
        // claims the XML file written as it is.
        Assert.Null(solution.GetComponent<ResourceExternalSourcesProvider>().MapFileToAssembly(resx));
        Assert.Equal("JetBrains.DotPeek", solution.GetComponent<ResourceExternalSourcesProvider>().MapFileToAssembly(xml).Assembly.Name);
      });
    }
  }
}
