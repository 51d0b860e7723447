using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.TreeModels;
using JetBrains.DotPeek.AssemblyProperties.Pages;
using JetBrains.DotPeek.Pdb;
using JetBrains.DotPeek.SymbolServer;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ReSharper.ExternalSources.MetadataContent;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb;
using JetBrains.Util;
using JetBrains.Util.Logging;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class SymbolServerTests
  {
    internal class SelectedNodes : IDataContext
    {
      internal class Node : TreeModelNode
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

    private class Refusals : ILogEventListener
    {
      public readonly List<string> Messages = new List<string>();
      public void OnLogEvent(LogEvent logEvent) => Messages.Add(logEvent.Message);
    }

    /// <summary>Runs the work on the main loop of the program's host, in this process, with a node of the assembly in its open solution; then ends the host.</summary>
    private static void WithAssemblyNode(FileSystemPath path, Action<ISolution, AssemblyFileNode> work)
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        using (solution.GetComponent<AssemblyCollection>().AddRef(path, "Test"))
          work(solution, new AssemblyFileNode(path, new AssemblyExplorerModel(solution.GetLifetime(), solution), null));
      });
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

    [Fact]
    public void PropertiesWindowDataOfTheReferencesFolderANamespaceAndAReference()
    {
      var path = FileSystemPath.Parse(ProgramRun.ExePath);
      object folderName = null, reference = null, token = null, nsName = null, nsData = null;
      WithAssemblyNode(path, (solution, node) =>
      {
        var provider = solution.GetComponent<ExplorerNodesPropertiesWindowDataProvider>();
        // A namespace, a child of the assembly node as the folders are, shows its own data.
        var ns = AssemblyExplorerTests.NewModel(solution, path).Root.GetChildren().Single().GetChildren().OfType<DeclaredElementNode>().Last();
        nsName = ((INamespace) ns.Envoy.GetValidDeclaredElement()).QualifiedName;
        var nsProperties = provider.PresentData(new SelectedNodes(ns, solution));
        nsData = TypeDescriptor.GetProperties(nsProperties)["QualifiedName"]?.GetValue(nsProperties);
        var folder = new AssemblyReferencesFolderNode(node.Model, node);
        var folderData = provider.PresentData(new SelectedNodes(folder, solution));
        folderName = TypeDescriptor.GetProperties(folderData)["Name"].GetValue(folderData);
        var referenceNode = new AssemblyReferenceNode(node.GetAssemblyFile().Assembly.GetReferences()[0], node.Model, folder);
        var data = provider.PresentData(new SelectedNodes(referenceNode, solution));
        reference = TypeDescriptor.GetProperties(data)["Assembly"].GetValue(data);
        token = TypeDescriptor.GetProperties(data)["Token"].GetValue(data);
      });

      using (var reader = new PEReader(File.OpenRead(path.FullPath)))
      {
        var metadata = reader.GetMetadataReader();
        Assert.Equal(metadata.GetAssemblyDefinition().GetAssemblyName().FullName, folderName);
        Assert.Equal(metadata.GetAssemblyReference(metadata.AssemblyReferences.First()).GetAssemblyName().FullName, reference);
      }
      Assert.Equal("23000001", token);
      Assert.Equal(nsName, nsData);
    }

    [Fact]
    public void PropertiesWindowDataOfANuGetPackage()
    {
      var builder = new NuGet.PackageBuilder { Id = "Sample.Package", Version = new NuGet.SemanticVersion("1.2.3"), Description = "A sample" };
      builder.Authors.Add("Ann");
      builder.Authors.Add("Bob");
      builder.Files.Add(new NuGet.PhysicalPackageFile { SourcePath = typeof(SymbolServerTests).Assembly.Location, TargetPath = @"lib\net48\Sample.dll" });
      var nupkg = FileSystemPath.Parse(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".nupkg"));
      using (var stream = File.Create(nupkg.FullPath))
        builder.Save(stream);
      var values = new Dictionary<string, object>();
      WithAssemblyNode(FileSystemPath.Parse(ProgramRun.ExePath), (solution, node) =>
      {
        var data = solution.GetComponent<ExplorerNodesPropertiesWindowDataProvider>().PresentData(new SelectedNodes(new ZipFileNode(nupkg, node.Model, null), solution));
        foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(data))
          values[property.Name] = property.GetValue(data);
      });
      nupkg.DeleteFile();

      Assert.Equal("Sample.Package", values["Id"]);
      Assert.Equal("1.2.3", values["Version"]);
      Assert.Equal("Ann,Bob", values["Authors"]);
      Assert.Equal(nupkg.FullPath, values["FullPath"]);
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
      var refusals = new Refusals();
      WithAssemblyNode(assembly, (solution, node) =>
      {
        new ShowPdbContentActionHandler().Execute(new SelectedNodes(node, solution), () => { });

        // Generate PDB, run by its id in the Assembly Explorer's context (its selection, and the rules registered with the
        // data contexts), on Mono's mscorlib, whose debug directory has no CodeView entry: refused before a folder is asked for.
        var mscorlib = FileSystemPath.Parse(typeof(object).Assembly.Location);
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        var context = new DataRuleList()
          .AddRule("Selection", TreeModelBrowser.TREE_MODEL_NODES, (IList<TreeModelNode>) new List<TreeModelNode> { new SelectedNodes.Node(new AssemblyFileNode(mscorlib, node.Model, null)) })
          .AddRule("Solution", ProjectModelDataConstants.SOLUTION, solution);
        context.AddRange(actions.DataContexts.FindDataRules.FindActiveDataRules());
        using (solution.GetComponent<AssemblyCollection>().AddRef(mscorlib, "Test"))
          Lifetimes.Using(lifetime =>
          {
            LogManager.Instance.AddOmnipresentLogger(lifetime, refusals, LoggingLevel.ERROR);
            Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDefById("GeneratePdb"), context));
          });

        // The PDB written through the program's manager names the sources it put in their own folder beside the PDB.
        var pdbPath = FileSystemPath.Parse(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "JetBrains.DotPeek.Tests.pdb"));
        using (var cookie = solution.GetComponent<AssemblyCollection>().AddRef(assembly, "Test"))
          solution.GetComponent<PdbGenerationManager>().Export(cookie.AssemblyFile, pdbPath);
        using (var provider = MetadataReaderProvider.FromPortablePdbStream(File.OpenRead(pdbPath.FullPath)))
        {
          var pdb = provider.GetMetadataReader();
          var documents = pdb.Documents.Select(d => pdb.GetString(pdb.GetDocument(d).Name)).ToList();
          Assert.Contains(pdbPath.Directory.Combine("JetBrains.DotPeek.Tests/JetBrains.DotPeek.Tests/SymbolServerTests.cs").FullPath, documents);
          Assert.All(documents, d => Assert.True(File.Exists(d)));
          Assert.Contains(pdb.MethodDebugInformation, m => pdb.GetMethodDebugInformation(m).GetSequencePoints().Any());
          using (var pe = new PEReader(File.OpenRead(assembly.FullPath)))
            Assert.Equal(pe.ReadCodeViewDebugDirectoryData(pe.ReadDebugDirectory().First(e => e.Type == DebugDirectoryEntryType.CodeView)).Guid, new BlobContentId(pdb.DebugMetadataHeader.Id).Guid);
        }
      });
      Assert.Contains(refusals.Messages, m => m.Contains("mscorlib.dll has no CodeView entry"));

      var root = XDocument.Load(xmlPath).Root;
      Assert.Contains(root.Element("Documents").Elements("Document"), d => ((string) d.Attribute("Name")).EndsWith("SymbolServerTests.cs"));
      Assert.NotEmpty(root.Element("Methods").Elements("Method").Elements("SequencePoint"));
      var signature = root.Element("SignatureAndAge");
      Assert.StartsWith((string) signature.Attribute("Signature") + " ", (string) signature.Attribute("SignatureFromAssembly"));
      Assert.Equal(((string) root.Element("PdbFileFromAssembly")).Trim(), (string) root.Element("PdbFile"));
    }
    private static ushort FreePort()
    {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      var port = (ushort) ((IPEndPoint) listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    /// <summary>The status of a GET on loopback (0 when nothing listens there), with its body.</summary>
    private static int Get(string url, out byte[] body)
    {
      body = null;
      try
      {
        using (var client = new WebClient()) body = client.DownloadData(url);
        return 200;
      }
      catch (WebException ex) when (ex.Response is HttpWebResponse response)
      {
        using (response) return (int) response.StatusCode;
      }
      catch (WebException) { return 0; }
    }

    private static bool Answers(ushort port, int status, out byte[] body, string path = "x")
    {
      var until = DateTime.UtcNow.AddSeconds(20);
      while (Get("http://localhost:" + port + "/" + path, out body) != status)
      {
        if (DateTime.UtcNow > until) return false;
        Thread.Sleep(100);
      }
      return true;
    }

    /// <summary>
    /// The program started with the server's running state on serves, on its port, a PDB that it has in its cache of generated
    /// PDBs (here the one built with this assembly, under the assembly's signature), and answers another path with 404.
    /// </summary>
    [Fact]
    public void ServerStartedWithTheProgramServesAPdbOfTheAssemblyAndA404Otherwise()
    {
      var assembly = typeof(SymbolServerTests).Assembly.Location;
      string signature;
      using (var reader = new PEReader(File.OpenRead(assembly)))
      {
        var codeView = reader.ReadCodeViewDebugDirectoryData(reader.ReadDebugDirectory().First(e => e.Type == DebugDirectoryEntryType.CodeView));
        signature = codeView.Guid.ToString("N").ToUpperInvariant() + codeView.Age.ToString("X");
      }
      // A port found free may be taken before the program binds it: then its server does not start, and another is tried.
      for (var attempt = 0;; attempt++)
      {
        var port = FreePort();
        var home = ProgramRun.NewHome();
        var settings = Directory.CreateDirectory(Path.Combine(home, ".config", "JetBrains", "JetBrains.DotPeek")).FullName;
        Func<string, object, XElement> entry = (name, value) => new XElement("Entry", new XAttribute("Key", typeof(SymbolServerSettings).FullName + "." + name), new XAttribute("Value", value));
        new XDocument(new XElement("Settings", entry("RunningState", true), entry("Port", port))).Save(Path.Combine(settings, "GlobalSettingsStorage.xml"));
        using (var run = new ProgramRun(home))
        {
          Assert.True(run.WaitFor("Solution opened: "), run.Output);
          if (!run.Output.Contains("Solution: created " + typeof(SymbolServerManager).FullName) || run.Output.Contains("Cannot start symbol server"))
          {
            Assert.True(attempt < 3, run.Output);
            continue;
          }
          var pdb = "JetBrains.DotPeek.Tests.pdb/" + signature + "/JetBrains.DotPeek.Tests.pdb";
          var cached = Path.Combine(run.SettingsFolder, "SymbolCache", pdb);
          Directory.CreateDirectory(Path.GetDirectoryName(cached));
          File.Copy(Path.ChangeExtension(assembly, ".pdb"), cached);
          Assert.True(Answers(port, 200, out var body, pdb), run.Output);
          Assert.Equal(File.ReadAllBytes(cached), body);
          Assert.True(Answers(port, 404, out body), run.Output);
          return;
        }
      }
    }

    [Fact]
    public void APortChangeMovesTheRunningServer()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var settings = solution.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide);
        var manager = solution.GetComponent<SymbolServerManager>();
        // A port found free may be taken before the server binds it: then the server stops, and another is tried.
        ushort MoveTo(ushort from)
        {
          for (var attempt = 0; attempt < 3; attempt++)
          {
            var port = FreePort();
            if (port == from) continue;
            settings.SetValue((SymbolServerSettings s) => s.RunningState, true);
            try { settings.SetValue((SymbolServerSettings s) => s.Port, port); }
            catch (SocketException) { } // under Mono a taken port fails the start with this
            if (manager.IsServerRunning) return port;
          }
          throw new Exception("no port held");
        }

        var before = MoveTo(0);
        Assert.True(Answers(before, 404, out _));
        var after = MoveTo(before);
        Assert.True(Answers(after, 404, out _));
        Assert.Equal(0, Get("http://localhost:" + before + "/x", out _));
      });
    }
  }
}
