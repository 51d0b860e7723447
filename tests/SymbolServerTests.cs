using System.IO;
using System.Linq;
using System.Xml.Linq;
using JetBrains.DotPeek.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class SymbolServerTests
  {
    [Fact]
    public void PdbContentIsDumpedAsXmlWithTheSignatureOfBothFiles()
    {
      var assembly = FileSystemPath.Parse(typeof(SymbolServerTests).Assembly.Location);
      var pdb = assembly.ChangeExtension(".pdb");
      var points = new PdbXmlNavigationProvider(new FileSystemPathNavigator()).CreateNavigationPoints(new PdbInfo(pdb, assembly)).ToList();

      var xmlPath = ((FileSystemPathNavigator.FileNavigationPoint) Assert.Single(points)).Path;
      Assert.Equal(Path.Combine(Path.GetTempPath(), "PdbXmlTemp", "JetBrains.DotPeek.Tests.xml"), xmlPath.FullPath);
      var root = XDocument.Load(xmlPath.FullPath).Root;
      Assert.Contains(root.Element("Documents").Elements("Document"), d => ((string) d.Attribute("Name")).EndsWith("SymbolServerTests.cs"));
      Assert.NotEmpty(root.Element("Methods").Elements("Method").Elements("SequencePoint"));
      var signature = root.Element("SignatureAndAge");
      Assert.StartsWith((string) signature.Attribute("Signature") + " ", (string) signature.Attribute("SignatureFromAssembly"));
      Assert.Equal(pdb.FullPath, (string) root.Element("PdbFile"));
    }
  }
}
