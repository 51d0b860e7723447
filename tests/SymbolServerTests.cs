using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.TreeModels;
using JetBrains.DotPeek.AssemblyProperties.Pages;
using JetBrains.DotPeek.Pdb;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class SymbolServerTests
  {
    private class SelectedNodes : IDataContext
    {
      private class Node : TreeModelNode
      {
        public Node(object value) : base(null, value) { }
        public override ICollection<TreeModelNode> Children => new TreeModelNode[0];
      }

      private readonly object myValue;
      private readonly ISolution mySolution;
      public SelectedNodes(object value, ISolution solution) { myValue = value; mySolution = solution; }

      public T GetData<T>(DataConstant<T> constant) where T : class
        => (object) constant == TreeModelBrowser.TREE_MODEL_NODES ? (T) (object) new List<TreeModelNode> { new Node(myValue) }
          : (object) constant == ProjectModelDataConstants.SOLUTION ? (T) mySolution : null;
    }

    /// <summary>Runs the work on the main loop of the program's host, in this process, with a node of the assembly in its open solution; then ends the host.</summary>
    private static void WithAssemblyNode(FileSystemPath path, Action<ISolution, AssemblyFileNode> work)
    {
      Exception failure = null;
      ShellActionsTests.RunHost(locks =>
      {
        Action attempt = null;
        attempt = () =>
        {
          var solution = global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<SolutionManagerImpl>().CurrentSolution.Value;
          if (solution == null) { locks.Queue(Lifetime.Eternal, "Wait for the solution", attempt); return; }
          try
          {
            using (solution.GetComponent<AssemblyCollection>().AddRef(path, "Test"))
              work(solution, new AssemblyFileNode(path, new AssemblyExplorerModel(solution.GetLifetime(), solution), null));
          }
          catch (Exception ex) { failure = ex; }
          finally { global::JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<ApplicationShutdownRequests>().ShutdownRequested(); }
        };
        locks.Queue(Lifetime.Eternal, "Test", attempt);
      });
      if (failure != null) throw new Exception("Failed in the host", failure);
    }

    [Fact]
    public void PropertiesWindowDataOfARealAssemblyNode()
    {
      var path = FileSystemPath.Parse(ProgramRun.ExePath);
      PropertyDescriptorCollection properties = null;
      object data = null;
      WithAssemblyNode(path, (solution, node) =>
      {
        data = solution.GetComponent<ExplorerNodesPropertiesWindowDataProvider>().PresentData(new SelectedNodes(node, solution));
        properties = TypeDescriptor.GetProperties(data);
      });

      Guid mvid;
      using (var reader = new PEReader(File.OpenRead(path.FullPath)))
        mvid = reader.GetMetadataReader().GetGuid(reader.GetMetadataReader().GetModuleDefinition().Mvid);
      Assert.StartsWith("JetBrains.DotPeek, Version=", (string) properties["Name"].GetValue(data));
      Assert.Equal(mvid.ToString().ToUpperInvariant(), properties["MVID"].GetValue(data));
      Assert.Equal("v4.0.30319 / Any CPU", properties["Runtime"].GetValue(data));
      Assert.Equal(".NETFramework v4.8", properties["Platform"].GetValue(data));
    }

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
    public void PdbContentOfTheSelectedAssemblyIsDumpedAsXmlWithTheSignatureOfBothFiles()
    {
      var assembly = FileSystemPath.Parse(typeof(SymbolServerTests).Assembly.Location);
      var xmlPath = Path.Combine(Path.GetTempPath(), "PdbXmlTemp", "JetBrains.DotPeek.Tests.xml");
      File.Delete(xmlPath);
      WithAssemblyNode(assembly, (solution, node) => new ShowPdbContentActionHandler().Execute(new SelectedNodes(node, solution), () => { }));

      var root = XDocument.Load(xmlPath).Root;
      Assert.Contains(root.Element("Documents").Elements("Document"), d => ((string) d.Attribute("Name")).EndsWith("SymbolServerTests.cs"));
      Assert.NotEmpty(root.Element("Methods").Elements("Method").Elements("SequencePoint"));
      var signature = root.Element("SignatureAndAge");
      Assert.StartsWith((string) signature.Attribute("Signature") + " ", (string) signature.Attribute("SignatureFromAssembly"));
      Assert.Equal(((string) root.Element("PdbFileFromAssembly")).Trim(), (string) root.Element("PdbFile"));
    }
  }
}
