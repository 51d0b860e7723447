/*
 * Extends PDB content with identity data for an XML dump. The constructor captures a map from
 * types to source files and the assembly path. It also reads the assembly's debug directory
 * entries and the signature and age stored in the PDB itself. DumpOtherInfo writes the base
 * content first and then these extras, so the PDB's own signature and age sit next to the values
 * the assembly records for its PDB.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.Pdb;
using JetBrains.Metadata.Utils.Pdb.PdbContent;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.Util.DataStructures;

namespace JetBrains.DotPeek.Pdb
{
  public class ExtendedPdbContent : PdbContent
  {
    /// <summary>
    /// Maps type names to lists of source file paths; each key becomes a Type element with one File
    /// child per path.
    /// </summary>
    private readonly CompactOneToListMap<string, string> myType2Files;
    public string AssemblyFileName { get; private set; }
    public int Age { get; private set; }
    public Guid Signature { get; private set; }
    public IList<JetBrains.Metadata.Utils.PE.Directories.DebugInfo7> PdbInfosFromAssembly { get; private set; }


    /// <summary>
    /// Only the PDB path reaches the base; methods and documents are added after construction
    /// through CreateMethod and CreateDocument.
    /// </summary>
    public ExtendedPdbContent(CompactOneToListMap<string, string> type2Files, PdbInfo pdbInfo)
      : base(null, null, null, null, pdbInfo.PdbPath)
    {
      myType2Files = type2Files;
      AssemblyFileName = pdbInfo.AssemblyFilePath.FullPath;
      PdbInfosFromAssembly = PdbUtils.GetDebugInfos(pdbInfo.AssemblyFilePath);
      uint ageAsUint;
      Guid guid;
      PdbUtils.GetSignatureAndAge(pdbInfo.PdbPath, out guid, out ageAsUint);
      Age = (int)ageAsUint;
      Signature = guid;
    }

    protected override void DumpOtherInfo(XmlWriter writer)
    {
      // The base content is written first, so these elements follow it in the dump.
      base.DumpOtherInfo(writer);

      foreach (var key in myType2Files.Keys)
      {
        writer.WriteStartElement("Type");
        writer.WriteAttributeString("Name", key);
        foreach (var file in myType2Files[key])
        {
          writer.WriteStartElement("File");
          writer.WriteString(file);
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }

      // Each debug directory entry adds its value plus a space, so entries with ages 1 and 2 give
      // "1 2 ". With no entries, all three strings stay empty.
      var ageString = "";
      var signatureString = "";
      var pdbFile = "";
      foreach (var info in PdbInfosFromAssembly)
      {
        ageString += info.Age + " ";
        signatureString += info.Signature + " ";
        pdbFile += info.PdbFile + " ";
      }
      writer.WriteStartElement("SignatureAndAge");
      writer.WriteAttributeString("Age", Age.ToString());
      writer.WriteAttributeString("Signature", Signature.ToString());
      writer.WriteAttributeString("AgeFromAssembly", ageString);
      writer.WriteAttributeString("SignatureFromAssembly", signatureString);
      writer.WriteEndElement();

      writer.WriteStartElement("AssemblyFile");
      writer.WriteString(AssemblyFileName);
      writer.WriteEndElement();

      writer.WriteStartElement("PdbFile");
      // Writes "Undefined" when the base holds no original PDB path.
      writer.WriteString(OriginalPdbFilePath != null ? OriginalPdbFilePath.FullPath : "Undefined");
      writer.WriteEndElement();

      writer.WriteStartElement("PdbFileFromAssembly");
      writer.WriteString(pdbFile);
      writer.WriteEndElement();
    }
  }
}
