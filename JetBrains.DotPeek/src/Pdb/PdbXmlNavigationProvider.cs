/*
 * Turns a PdbInfo into a navigation point that opens an XML dump of the PDB. TryGetPdbContent
 * reads the PDB and builds ExtendedPdbContent from its type map, its functions and any
 * source-server entries. CreateNavigationPoints writes that content to a temp subfolder, in a file
 * named after the assembly, and returns one point opening the file. A null PdbInfo or an
 * unreadable PDB yields an empty list.
 */
using JetBrains.Annotations;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.Metadata.Utils.Pdb;
using JetBrains.Metadata.Utils.Pdb.PdbContent;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationProviders;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;
using System.Collections.Generic;

namespace JetBrains.DotPeek.Pdb
{
  [SolutionFeaturePart]
  public class PdbXmlNavigationProvider : INavigationProvider<PdbInfo>
  {
    /// <summary>
    /// Subfolder under the system temp path; it is created on first use if missing.
    /// </summary>
    private static string ourTempFolder = @"PdbXmlTemp";

    public const string PresentableName = "Pdb XML";

    private readonly FileSystemPathNavigator myFileSystemPathNavigator;

    public PdbXmlNavigationProvider(FileSystemPathNavigator fileSystemPathNavigator)
    {
      myFileSystemPathNavigator = fileSystemPathNavigator;
    }

    public bool IsApplicable(PdbInfo data)
    {
      // Accepts any input, including null; CreateNavigationPoints handles the null case.
      return true;
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(PdbInfo pdbInfo)
    {
      if (pdbInfo == null)
        return EmptyList<INavigationPoint>.InstanceList;

      var pdbContent = TryGetPdbContent(pdbInfo);
      if (pdbContent == null)
        return EmptyList<INavigationPoint>.InstanceList;

      var tempFolder = FileSystemDefinition.GetTempPath().Combine(ourTempFolder);
      if (!tempFolder.ExistsDirectory)
        tempFolder.CreateDirectory();
      // The name comes from the assembly name alone. Dumping the same assembly again overwrites
      // the file, and same-named assemblies from different folders share one file.
      var xmlPath = tempFolder.Combine(pdbInfo.AssemblyFilePath.NameWithoutExtension + ".xml");
      pdbContent.DumpToFile(xmlPath);
      // InvalidRange passes no text position for the opened file.
      return new[] { myFileSystemPathNavigator.CreateNavigationPoint(xmlPath, TextRange.InvalidRange, pdbInfo.AssemblyFilePath.NameWithoutExtension, PresentableName) };
    }

    [CanBeNull]
    private static PdbContent TryGetPdbContent(PdbInfo pdbInfo)
    {
      var pdb = PdbReader.ReadPdb(pdbInfo.PdbPath, PdbParseLevel.Everything);
      if (pdb == null)
        return null;

      var extendedPdbContent = new ExtendedPdbContent(pdb.Type2Files, pdbInfo);
      foreach (var function in pdb.SourceFileInfo.Functions)
        PdbUtils.CreateMethod(extendedPdbContent, function.Key, function.Value);

      // Source-server data is optional. Each variable, ini pair and file component becomes a
      // document whose name carries the text, for example "Variable: KEY-VALUE".
      if (pdb.SrcSrvInfo != null)
      {
        foreach (var pair in pdb.SrcSrvInfo.Variables)
          extendedPdbContent.CreateDocument("Variable: " + pair.Key + "-" + pair.Value);
        foreach (var pair in pdb.SrcSrvInfo.Ini)
          extendedPdbContent.CreateDocument("Ini: " + pair.Key + "-" + pair.Value);
        foreach (var fileComponent in pdb.SrcSrvInfo.FileComponents)
          extendedPdbContent.CreateDocument("File component: " + fileComponent);
      }
      return extendedPdbContent;
    }
  }
}
