// Stand-in for the platform's PDB helpers: the debug directory of an assembly, read through System.Reflection.Metadata.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils.Pdb;
using JetBrains.Metadata.Utils.Pdb.PdbContent;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.Util;

namespace JetBrains.Metadata.Debug.Pdb
{
  public static class PdbUtils
  {
    /// <summary>The debug directory entries of the assembly; empty when it is no PE file.</summary>
    [NotNull]
    public static IList<DebugInfo7> GetDebugInfos([NotNull] this FileSystemPath assemblyPath)
    {
      var result = new List<DebugInfo7>();
      try
      {
        using (var stream = assemblyPath.OpenFileForReading())
        using (var reader = new PEReader(stream))
          foreach (var entry in reader.ReadDebugDirectory())
          {
            switch (entry.Type)
            {
              case DebugDirectoryEntryType.CodeView:
                var data = reader.ReadCodeViewDebugDirectoryData(entry);
                result.Add(new DebugInfo7(DebugInfoType.Codeview, data.Path, data.Guid, data.Age));
                break;
              case DebugDirectoryEntryType.EmbeddedPortablePdb:
                result.Add(new DebugInfo7(DebugInfoType.EmbeddedPortable, null, Guid.Empty, (int) entry.Stamp));
                break;
              case DebugDirectoryEntryType.Reproducible:
                result.Add(new DebugInfo7(DebugInfoType.Deterministic, null, Guid.Empty, (int) entry.Stamp));
                break;
              case (DebugDirectoryEntryType) 4:
                result.Add(new DebugInfo7(DebugInfoType.Misc, null, Guid.Empty, (int) entry.Stamp));
                break;
            }
          }
      }
      catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
      {
      }
      return result;
    }

    /// <summary>The symbol-store signature of the assembly's PDB, or null when it names none.</summary>
    [CanBeNull]
    public static string GetPdbSignature([NotNull] FileSystemPath assemblyPath)
    {
      var info = GetDebugInfos(assemblyPath).FirstOrDefault(i => i.Type == DebugInfoType.Codeview);
      return info == null ? null : GeneratePdbSignatureString(info);
    }

    /// <summary>The signature as the symbol store writes it: the GUID in 32 upper-case digits, then the age in hex.</summary>
    [NotNull]
    public static string GeneratePdbSignatureString(Guid signature, int age) => signature.ToString("N").ToUpperInvariant() + age.ToString("X");

    [NotNull]
    public static string GeneratePdbSignatureString([NotNull] DebugInfo7 info) => GeneratePdbSignatureString(info.Signature, info.AgeOrTimestamp);

    /// <summary>The signature and age that a portable PDB carries in its id; false when the file is no portable PDB.</summary>
    public static bool GetSignatureAndAge([NotNull] FileSystemPath pdbPath, out Guid signature, out uint age)
    {
      signature = Guid.Empty;
      age = 0;
      try
      {
        using (var stream = pdbPath.OpenFileForReading())
        using (var provider = MetadataReaderProvider.FromPortablePdbStream(stream))
        {
          var id = new BlobContentId(provider.GetMetadataReader().DebugMetadataHeader.Id);
          signature = id.Guid;
          age = 1;
          return true;
        }
      }
      catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is UnauthorizedAccessException)
      {
        return false;
      }
    }

    /// <summary>Adds the function to the content as the method of that token, with the function's documents.</summary>
    public static void CreateMethod([NotNull] PdbContent content, int token, [NotNull] PdbFunction function)
    {
      var method = content.CreateMethod(token);
      foreach (var point in function.SequencePoints)
      {
        method.SequencePoints.Add(point);
        content.CreateDocument(point.Document);
      }
    }

    /// <summary>The file name of a PDB path, without its extension.</summary>
    [NotNull]
    public static string GetPdbFileNameWithoutExtension([NotNull] string pdbPath) => Path.GetFileNameWithoutExtension(pdbPath.Replace('\\', '/').Split('/').Last());
  }
}
