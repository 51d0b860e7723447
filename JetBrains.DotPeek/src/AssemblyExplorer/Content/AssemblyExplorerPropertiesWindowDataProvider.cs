/*
 * Supplies the properties window with a read-only object describing the selected project model
 * element. PresentData tries an assembly-to-assembly reference first, then an assembly file, and
 * returns null when neither applies. The wrapper classes copy values into string properties whose
 * Category attributes group them in the grid. For files, the runtime text is read straight from
 * the PE file on disk.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.PropertiesWindow;
using JetBrains.Metadata.Access;
using JetBrains.Metadata.Utils;
using JetBrains.Metadata.Utils.PE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer.Content
{
  [SolutionComponent]
  public partial class AssemblyExplorerPropertiesWindowDataProvider : IPropertiesWindowDataProvider
  {
    /// <summary>
    /// Declares which selection data PresentData reads; it reads only the project model element.
    /// </summary>
    private static readonly IDataConstant[] ourConstants = new[] {DataConstants.PROJECT_MODEL_ELEMENT};

    public IDataConstant[] SelectionContextDataConstants
    {
      get { return ourConstants; }
    }

    public object PresentData(IDataContext selectionContext)
    {
      var assemblyReference = selectionContext.GetData(DataConstants.PROJECT_MODEL_ELEMENT) as IAssemblyToAssemblyReference;
      if (assemblyReference != null)
      {
        var referenceName = assemblyReference.ReferenceTarget.AssemblyName;
        return new AssemblyReferenceData(referenceName);
      }

      var assemblyFile = GetAssemblyFileFromContext(selectionContext);
      if (assemblyFile != null)
      {
        return new AssemblyFileData(assemblyFile);
      }

      return null;
    }

    /// <summary>
    /// Walks up through the parents until a node carries an assembly file node, so a member deep
    /// inside an assembly resolves to its file; returns null past the root.
    /// </summary>
    private IAssemblyFile GetAssemblyFileFromTreeNode([NotNull] TreeModelNode node)
    {
      var nodeData = node.DataValue as IAssemblyFileNode;
      if (nodeData != null)
        return nodeData.GetAssemblyFile();

      var parent = node.Parent;
      if (parent != null)
        return GetAssemblyFileFromTreeNode(parent);

      return null;
    }

    [NotNull]
    private static string GetRuntime(FileSystemPath path)
    {
      // Never throws: every failure path returns a bracketed message, which becomes the Runtime
      // value.
      if(path == null || !path.ExistsFile)
        return "<file not found>";

      try
      {
        using (var stream = path.OpenFileForReading())
        {
          var reader = new StreamBinaryReader(stream);
          var file = new PEFile(reader);

          var header = file.CLIHeader;
          if (header == null)
            return "<not .NET assembly file>";

          // The metadata header sits at the offset named in the CLI header, so the reader must be
          // moved there before parsing.
          reader.Position = header.MetadataStartOffset;
          var metadataHeader = new MetadataHeader(reader);
          // Yields the metadata version string, a slash, then the lower-cased target platform
          // computed from the CLI flags and the COFF machine type.
          return string.Format("{0} / {1}", metadataHeader.VersionString, TargetPlatformUtil.GetTargetPlatform(header.Flags, file.COFFheader.Machine).ToString().ToLowerInvariant());
        }
      }
      catch (Exception ex)
      {
        // Logged silently, so a damaged file still gets a properties view.
        Logger.LogExceptionSilently(ex);
        return "<invalid PE header or I/O error>";
      }
    }

    private class AssemblyFileData
    {
      public AssemblyFileData(IAssemblyFile assemblyFile)
      {
        // Falls back to the file name when the assembly name is null.
        Name = assemblyFile.AssemblyName == null
          ? assemblyFile.Name
          : assemblyFile.AssemblyName.FullName;
        Location = assemblyFile.Location.FullPath;
        MVID = assemblyFile.Mvid.ToUpperString();
        Runtime = GetRuntime(assemblyFile.Location);

        // Platform stays empty unless the file has an assembly with a platform ID.
        Platform = string.Empty;
        var assembly = assemblyFile.Assembly;
        if (assembly != null && assembly.PlatformID != null)
          Platform = assembly.PlatformID.FullName;
      }

      [Category("Assembly"), ReadOnly(true)] public string Name { get; set; }
      [Category("Assembly"), ReadOnly(true)] public string Location { get; set; }
      [Category("Assembly"), ReadOnly(true)] public string Platform { get; set; }

      [Category("Module"), ReadOnly(true)] public string MVID { get; set; }
      [Category("Module"), ReadOnly(true)] public string Runtime { get; set; }
    }

    private class AssemblyReferenceData
    {
      public AssemblyReferenceData(AssemblyNameInfo referenceName)
      {
        Full = referenceName.ToString();
        Name = referenceName.Name;
        Version = referenceName.Version.ToString();
        var publicKeyToken = referenceName.GetPublicKeyToken();
        // A missing or zero-length token is shown as the text null.
        PublicKey = publicKeyToken == null || publicKeyToken.Length == 0
          ? "null"
          : publicKeyToken.GetPublicKeyTokenString();
        Culture = referenceName.CultureInfo;
      }

      [Category("Reference"), ReadOnly(true)] public string Full { get; set; }
      [Category("Reference"), ReadOnly(true)] public string Name { get; set; }
      [Category("Reference"), ReadOnly(true)] public string Version { get; set; }
      [Category("Reference"), ReadOnly(true)] public string PublicKey { get; set; }
      [Category("Reference"), ReadOnly(true)] public string Culture { get; set; }
    }
  }
}
