/*
 * Runs two Assembly Explorer actions and a PDB export in one in-process host session, then checks
 * what each produced. Show PDB Content on this test assembly writes an XML dump to a fixed temp
 * path. Generate PDB on the runtime's core library is expected to be refused, and the refusal is
 * caught through a log listener. The export through PdbGenerationManager writes a portable PDB to
 * a fresh folder, which is read back with System.Reflection.Metadata. The XML dump and the logged
 * refusal are checked only after InSolution returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Pdb;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb;
using JetBrains.Util;
using JetBrains.Util.Logging;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class PdbTests
  {
    /// <summary>
    /// Keeps the message text of each log event it receives; it is attached only while Generate PDB
    /// runs, so Messages holds what that action logged.
    /// </summary>
    private class Refusals : ILogEventListener
    {
      public readonly List<string> Messages = new List<string>();
      public void OnLogEvent(LogEvent logEvent) => Messages.Add(logEvent.Message);
    }

    [Fact]
    public void PdbContentOfTheSelectedAssemblyIsDumpedAsXmlWithTheSignatureOfBothFiles()
    {
      var assembly = FileSystemPath.Parse(typeof(PdbTests).Assembly.Location);
      var xmlPath = Path.Combine(Path.GetTempPath(), "PdbXmlTemp", "JetBrains.DotPeek.Tests.xml");
      // Removing any earlier dump means the XDocument.Load below can only succeed if Show PDB
      // Content writes the file again in this run.
      File.Delete(xmlPath);
      var refusals = new Refusals();
      AssemblyExplorerTests.InSolution(solution =>
      {
        // Show PDB Content and Generate PDB, run by their ids with an assembly selected in the Assembly Explorer; Generate PDB on Mono's
        // mscorlib, whose debug directory has no CodeView entry: refused before a folder is asked for.
        var roots = AssemblyExplorerTests.Explorer(solution, assembly, FileSystemPath.Parse(typeof(object).Assembly.Location)).AssemblyExplorerTreeModel.Roots.ToArray();
        var actions = (ActionManager) solution.GetComponent<IActionManager>();
        // roots[0] is taken as this test assembly and roots[1] as the core library, so the test
        // depends on Explorer keeping the order of its path arguments.
        Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDef<ShowPdbContentActionHandler>(), AssemblyExplorerTests.Selected(roots[0])));
        Lifetimes.Using(lifetime =>
        {
          // The listener is registered with LoggingLevel.ERROR and is dropped when Lifetimes.Using
          // ends the lifetime at the close of this lambda.
          LogManager.Instance.AddOmnipresentLogger(lifetime, refusals, LoggingLevel.ERROR);
          // A true result only says the action ran; whether it refused is checked through the
          // logged message after the session.
          Assert.True(actions.ExecuteActionIfAvailable(actions.Defs.GetActionDefById("GeneratePdb"), AssemblyExplorerTests.Selected(roots[1])));
        });

        // The PDB written through the program's manager names the sources it put in their own folder beside the PDB.
        var pdbPath = FileSystemPath.Parse(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "JetBrains.DotPeek.Tests.pdb"));
        // The cookie from AddRef supplies the AssemblyFile that Export needs, and disposing it
        // after the export releases the reference.
        using (var cookie = solution.GetComponent<AssemblyCollection>().AddRef(assembly, "Test"))
          solution.GetComponent<PdbGenerationManager>().Export(cookie.AssemblyFile, pdbPath);
        using (var provider = MetadataReaderProvider.FromPortablePdbStream(File.OpenRead(pdbPath.FullPath)))
        {
          var pdb = provider.GetMetadataReader();
          var documents = pdb.Documents.Select(d => pdb.GetString(pdb.GetDocument(d).Name)).ToList();
          // Document names are absolute paths under the PDB's folder, e.g. a PDB in /tmp/abc must
          // name /tmp/abc/JetBrains.DotPeek.Tests/JetBrains.DotPeek.Tests/PdbTests.cs.
          Assert.Contains(pdbPath.Directory.Combine("JetBrains.DotPeek.Tests/JetBrains.DotPeek.Tests/PdbTests.cs").FullPath, documents);
          // Every named document must exist on disk, so the export has to write the sources and
          // not only name them.
          Assert.All(documents, d => Assert.True(File.Exists(d)));
          Assert.Contains(pdb.MethodDebugInformation, m => pdb.GetMethodDebugInformation(m).GetSequencePoints().Any());
          // The first CodeView entry of the assembly's debug directory carries a GUID; the first
          // 16 bytes of the PDB id, read through BlobContentId, must equal it.
          using (var pe = new PEReader(File.OpenRead(assembly.FullPath)))
            Assert.Equal(pe.ReadCodeViewDebugDirectoryData(pe.ReadDebugDirectory().First(e => e.Type == DebugDirectoryEntryType.CodeView)).Guid, new BlobContentId(pdb.DebugMetadataHeader.Id).Guid);
        }
      });
      Assert.Contains(refusals.Messages, m => m.Contains("mscorlib.dll has no CodeView entry"));

      var root = XDocument.Load(xmlPath).Root;
      Assert.Contains(root.Element("Documents").Elements("Document"), d => ((string) d.Attribute("Name")).EndsWith("PdbTests.cs"));
      Assert.NotEmpty(root.Element("Methods").Elements("Method").Elements("SequencePoint"));
      // An async method has no points of its own: the PDB gives them to its state machine's MoveNext.
      var kickoff = typeof(SymbolFileSourcesTests).GetMethod("AnswerAsync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).MetadataToken;
      // Tokens are written as "0x" plus eight uppercase hex digits, e.g. 0x06000012 gives
      // "0x06000012".
      Assert.DoesNotContain(root.Element("Methods").Elements("Method"), m => (string) m.Attribute("Token") == "0x" + kickoff.ToString("X8"));
      var signature = root.Element("SignatureAndAge");
      // SignatureFromAssembly must start with the PDB's Signature followed by a space, with
      // further text after it.
      Assert.StartsWith((string) signature.Attribute("Signature") + " ", (string) signature.Attribute("SignatureFromAssembly"));
      // Only the value read from the assembly is trimmed before the comparison.
      Assert.Equal(((string) root.Element("PdbFileFromAssembly")).Trim(), (string) root.Element("PdbFile"));
    }
  }
}
