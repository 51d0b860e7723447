using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Xml.Linq;
using JetBrains.Application.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Features.Resources;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class ResourceNavigationTests
  {
    [Fact]
    public void ManifestResourcesOpenAsResxOrAsTheirOwnText()
    {
      var lifetime = Lifetimes.Define(Lifetime.Eternal);
      try
      {
        var shell = new ComponentContainer(lifetime.Lifetime, "Shell");
        shell.Register(typeof(ProductSettingsLocation));
        shell.Compose();
        var solution = new SolutionImpl(lifetime, FileSystemPath.Parse("/tmp/Resources.sln"), shell, new ShellLocks());
        foreach (var type in new[] { typeof(AssemblyCollection), typeof(NavigationManager), typeof(DecompilationCache), typeof(FileSystemPathNavigator),
                   typeof(ExternalSourcesNavigator), typeof(ResxNavigationProvider), typeof(ResourceNavigationProvider), typeof(ResxExternalSourcesProvider), typeof(ResourceExternalSourcesProvider) })
          solution.Container.Register(type);
        solution.Container.Compose();
        var collection = solution.GetComponent<AssemblyCollection>();
        FileSystemPath Open(System.Type typeOfAssembly, string resource)
        {
          var file = FileSystemPath.Parse(typeOfAssembly.Assembly.Location);
          collection.AddRef(file, "test");
          var assembly = collection.GetAllAssemblies().Single(a => a.GetFiles()[0].Location == file);
          var target = new ManifestResourceData(assembly, ManifestResourceDisposition.Read(file).Single(d => d.ResourceName == resource));
          return ((FileSystemPathNavigator.FileNavigationPoint) Assert.Single(solution.GetComponent<NavigationManager>().GetNavigationPoints(target))).Path;
        }

        // A .resources stream opens as .resx text; other resources are written as they are and open as text when they are.
        var resx = Open(typeof(MetadataReader), "FxResources.System.Reflection.Metadata.SR.resources");
        Assert.Equal("FxResources.System.Reflection.Metadata.SR.resx", resx.Name);
        Assert.Contains(XDocument.Load(resx.FullPath).Root.Elements("data"), e => (string) e.Attribute("name") == "ImageTooSmall");
        var xml = Open(typeof(ResxUtil), "JetBrains.DotPeek.resources.PredefinedAssemblyExplorerSettings.xml");
        var embedded = new MemoryStream();
        typeof(ResxUtil).Assembly.GetManifestResourceStream("JetBrains.DotPeek.resources.PredefinedAssemblyExplorerSettings.xml").CopyTo(embedded);
        Assert.Equal(embedded.ToArray(), File.ReadAllBytes(xml.FullPath));
        // The files are known again as made from their assemblies, each by the provider of its decompiler.
        Assert.Equal("System.Reflection.Metadata", solution.GetComponent<ResxExternalSourcesProvider>().MapFileToAssembly(resx).Assembly.Name);
        Assert.Null(solution.GetComponent<ResourceExternalSourcesProvider>().MapFileToAssembly(resx));
        Assert.Equal("JetBrains.DotPeek", solution.GetComponent<ResourceExternalSourcesProvider>().MapFileToAssembly(xml).Assembly.Name);
        resx.Delete();
        xml.Delete();
      }
      finally
      {
        lifetime.Terminate();
      }
    }
  }
}
