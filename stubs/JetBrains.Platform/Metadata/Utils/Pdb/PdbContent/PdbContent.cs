// Stand-in for the platform's content of a PDB as it is written out in XML: its methods with their sequence points, its documents, and what a subclass adds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Metadata.Utils.Pdb.PdbContent
{
  /// <summary>
  /// Methods and document names are collected, and CreateDocument skips names already added.
  /// DumpToFile then writes them as indented XML: a Pdb root with Methods, each holding a Method
  /// with an eight-digit hex token and its sequence points, then Documents, then what a subclass's
  /// DumpOtherInfo adds. The signature and age given to the constructor are not kept.
  /// </summary>
  public class PdbContent
  {
    private readonly List<PdbMethod> myMethods;
    private readonly List<string> myDocuments;

    public PdbContent([CanBeNull] IEnumerable<PdbMethod> methods, [CanBeNull] IEnumerable<string> documents, [CanBeNull] Guid? signature, [CanBeNull] int? age,
      [CanBeNull] FileSystemPath originalPdbFilePath)
    {
      myMethods = methods?.ToList() ?? new List<PdbMethod>();
      myDocuments = documents?.ToList() ?? new List<string>();
      OriginalPdbFilePath = originalPdbFilePath;
    }

    [CanBeNull] public FileSystemPath OriginalPdbFilePath { get; }

    [NotNull]
    public PdbMethod CreateMethod(int token)
    {
      var method = new PdbMethod(token);
      myMethods.Add(method);
      return method;
    }

    public void CreateDocument([NotNull] string name)
    {
      if (!myDocuments.Contains(name)) myDocuments.Add(name);
    }

    public void DumpToFile([NotNull] FileSystemPath path)
    {
      using (var writer = XmlWriter.Create(path.FullPath, new XmlWriterSettings { Indent = true }))
      {
        writer.WriteStartElement("Pdb");
        writer.WriteStartElement("Methods");
        foreach (var method in myMethods)
        {
          writer.WriteStartElement("Method");
          writer.WriteAttributeString("Token", "0x" + method.Token.ToString("X8"));
          foreach (var point in method.SequencePoints)
          {
            writer.WriteStartElement("SequencePoint");
            writer.WriteAttributeString("Document", point.Document);
            writer.WriteAttributeString("StartLine", point.StartLine.ToString());
            writer.WriteAttributeString("StartColumn", point.StartColumn.ToString());
            writer.WriteAttributeString("EndLine", point.EndLine.ToString());
            writer.WriteAttributeString("EndColumn", point.EndColumn.ToString());
            writer.WriteEndElement();
          }
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
        writer.WriteStartElement("Documents");
        foreach (var document in myDocuments)
        {
          writer.WriteStartElement("Document");
          writer.WriteAttributeString("Name", document);
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
        DumpOtherInfo(writer);
        writer.WriteEndElement();
      }
    }

    protected virtual void DumpOtherInfo([NotNull] XmlWriter writer)
    {
    }
  }
}
