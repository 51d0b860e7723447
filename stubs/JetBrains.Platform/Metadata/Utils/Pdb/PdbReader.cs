// Stand-in for the platform's PDB reader: portable PDBs are read through System.Reflection.Metadata; a Windows PDB is not read (null).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using JetBrains.Annotations;
using JetBrains.Util;
using JetBrains.Util.DataStructures;

namespace JetBrains.Metadata.Utils.Pdb
{
  /// <summary>
  /// Hidden sequence points are skipped, and methods left with none are omitted. A failure to open
  /// or read the file gives null.
  /// </summary>
  public static class PdbReader
  {
    [CanBeNull]
    public static PdbFile ReadPdb([NotNull] FileSystemPath pdbPath, PdbParseLevel level)
    {
      try
      {
        using (var stream = pdbPath.OpenFileForReading())
        using (var provider = MetadataReaderProvider.FromPortablePdbStream(stream, MetadataStreamOptions.PrefetchMetadata))
        {
          var reader = provider.GetMetadataReader();
          var functions = new Dictionary<int, PdbFunction>();
          foreach (var handle in reader.MethodDebugInformation)
          {
            var points = new List<PdbSequencePoint>();
            foreach (var point in reader.GetMethodDebugInformation(handle).GetSequencePoints())
              if (!point.IsHidden)
                points.Add(new PdbSequencePoint(reader.GetString(reader.GetDocument(point.Document).Name), point.StartLine, point.StartColumn, point.EndLine, point.EndColumn));
            if (points.Count > 0)
              functions[MetadataTokens.GetToken(handle.ToDefinitionHandle())] = new PdbFunction(points);
          }
          return new PdbFile(new CompactOneToListMap<string, string>(), new PdbSourceFileInfo(functions), null);
        }
      }
      catch (Exception ex) when (ex is BadImageFormatException || ex is IOException || ex is UnauthorizedAccessException)
      {
        return null;
      }
    }
  }
}
