/*
 * Supplies properties-window data for NuGet package files shown in the explorer, on top of the
 * file-system data from the base provider. TryGetNupkgPath decides which package file a node
 * stands for, and IsApplicable and GetProperties both rely on it. NupkgGridData opens that file as
 * a ZipPackage and copies its metadata into read-only properties grouped into three categories.
 */
using System;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.NuGet;
using JetBrains.Util;
using NuGet;
using ILogger = JetBrains.Util.ILogger;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class NupkgNodePropertiesProvider : FileSystemPathNodePropertiesProvider
  {
    /// <summary>
    /// Maps a file-system path to the package file it belongs to; TryGetNupkgPath consults it
    /// before anything else.
    /// </summary>
    private readonly NuGetPackagesCacheStructure myNuGetPackagesCacheStructure;
    private readonly ILogger myLogger;

    public NupkgNodePropertiesProvider(NuGetPackagesCacheStructure nuGetPackagesCacheStructure, ILogger logger)
    {
      myNuGetPackagesCacheStructure = nuGetPackagesCacheStructure;
      myLogger = logger;
    }

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      var nupkgPath = TryGetNupkgPath(explorerNode);
      // Both conditions must hold: a package file must be found, and the base file-system provider
      // must also accept the node.
      return nupkgPath != null && base.IsApplicable(explorerNode);
    }

    public override object GetProperties(IExplorerNode explorerNode)
    {
      var nupkgPath = TryGetNupkgPath(explorerNode);
      return nupkgPath == null ? null : new NupkgGridData(nupkgPath, myLogger);
    }

    /// <summary>
    /// Returns null for nodes that carry no file-system path. It first asks the cache structure for
    /// the package that owns the node's path. Failing that, it accepts the node's own path only
    /// when the node is a zip file that reports itself as a NuGet package.
    /// </summary>
    [CanBeNull]
    private FileSystemPath TryGetNupkgPath([NotNull] IExplorerNode explorerNode)
    {
      var fileSystemPathNode = explorerNode as IFileSystemPathNode;
      if (fileSystemPathNode == null)
        return null;

      var nupkg = myNuGetPackagesCacheStructure.GetNupkgPath(fileSystemPathNode.Path);
      if (nupkg != null)
        return nupkg;

      var zipFileNode = fileSystemPathNode as IZipFileNode;
      return zipFileNode == null || !zipFileNode.IsNuGetPackage() ? null : zipFileNode.Path;
    }

    private class NupkgGridData : FileSystemPathGridData
    {
      [Category("NuGet Package"), ReadOnly(true)]
      public string Id { get; set; }

      [Category("NuGet Package"), ReadOnly(true)]
      public string Version { get; set; }

      [Category("Package Properties"), ReadOnly(true)]
      public string Title { get; set; }

      [Category("Package Properties"), ReadOnly(true)]
      public string Authors { get; set; }

      [Category("Package Properties"), ReadOnly(true)]
      public string Owners { get; set; }

      [Category("Package Properties"), ReadOnly(true)]
      public string SupportedFrameworks { get; set; }

      [Category("Package Properties"), ReadOnly(true)]
      public string DependencySets { get; set; }

      [Category("Package Description"), ReadOnly(true)]
      public string Description { get; set; }

      [Category("Package Description"), ReadOnly(true)]
      public string Summary { get; set; }

      [Category("Package Description"), ReadOnly(true)]
      public string ReleaseNotes { get; set; }

      [Category("Package Description"), ReadOnly(true)]
      public string Tags { get; set; }

      [Category("Package Description"), ReadOnly(true)]
      public string ProjectURL { get; set; }

      public NupkgGridData(FileSystemPath nupkgPath, ILogger logger) : base(nupkgPath)
      {
        // Reading is wrapped in logger.CatchSilent, so a damaged or unreadable package still
        // yields grid data with the file-system part. Properties not yet assigned when a failure
        // occurs stay null.
        logger.CatchSilent(() =>
        {
          var nupkg = new ZipPackage(nupkgPath.FullPath);
          Id = nupkg.Id;
          // Optional text fields that the package leaves null are shown as a dash.
          Title = nupkg.Title ?? "-";
          Version = nupkg.Version.ToString();
          Authors = nupkg.Authors.Join(",");
          Owners = nupkg.Owners.Join(",");
          Description = nupkg.Description ?? "-";
          Summary = nupkg.Summary ?? "-";
          ReleaseNotes = nupkg.ReleaseNotes ?? "-";
          Tags = nupkg.Tags ?? "-";
          ProjectURL = nupkg.ProjectUrl == null ? "-" : nupkg.ProjectUrl.ToString();
          SupportedFrameworks = nupkg.GetSupportedFrameworks().Select(framework => framework.FullName).Join("; ");
          // Each dependency set becomes "Id VersionSpec" pairs joined by ", ", and the sets are
          // then joined by "; ". For example, a set with packages A and B followed by a set with C
          // gives "A va, B vb; C vc", where each v is that dependency's version spec text.
          DependencySets = nupkg.DependencySets
            .Select(dependencySet => dependencySet.Dependencies.Select(dependency => dependency.Id + " " + dependency.VersionSpec).Join(", ")).Join("; ");
        });
      }
    }
  }
}
