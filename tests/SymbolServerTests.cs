using System.IO;
using System.Linq;
using System.Xml.Linq;
using JetBrains.DotPeek.AssemblyProperties.Pages;
using JetBrains.DotPeek.Pdb;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class SymbolServerTests
  {
    /// <summary>The rows as the header pages make them (the pages themselves are WPF controls, which Mono can't load).</summary>
    private static BinaryStructRowObject[] Rows(BinaryStruct binaryStruct) => binaryStruct.Rows.Select(r => new BinaryStructRowObject(r)).ToArray();

    private static object Value(BinaryStructRowObject[] rows, string field) => rows.Single(r => r.PropertyName == field).Value;

    [Fact]
    public void HeaderRowsOfARealAssembly()
    {
      var location = FileSystemPath.Parse(typeof(SymbolServerTests).Assembly.Location).ToAssemblyLocation();
      var peFile = (PEFile) location.ReadStream(stream => PEFileEx.ReadCliImage(new StreamBinaryReader(stream)));
      var dos = Rows(HeadersStructure.CreateDosHeader(peFile.DOSheader));
      Assert.Equal("0x5A4D", Value(dos, "e_magic"));
      Assert.Equal("0x003C", dos.Last().Offset);
      Assert.Equal("0x0002", Value(Rows(HeadersStructure.CreateCliHeader(peFile)), "MajorRuntimeVersion"));
      Assert.Equal("v4.0.30319", Value(Rows(HeadersStructure.CreateMetadataHeader(peFile)), "Version"));
    }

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
