using System;
using System.Text;
using System.Windows.Media;

using JetBrains.Annotations;
using JetBrains.UI.Icons;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentManagers.impl;
using JetBrains.ProjectModel;
using JetBrains.Standalone.Ide.Editors;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.TextControl;
using JetBrains.Util;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.UI.WindowManagement;

namespace JetBrains.DotPeek.Hacks {
  [SolutionComponent]
  public class DotPeekEditorManager : StandaloneEditorManager
  {
    private readonly IExternalSourcesService myExternalSourcesService;
    private readonly INavigationDecompilationCache myNavigationDecompilationCache;
    private readonly DocumentManagerOperations myDocumentOperations;

    public DotPeekEditorManager(
      [NotNull] Lifetime lifetime,
      [NotNull] IShellLocks locks, 
      [NotNull] ISolution solution,
      [NotNull] TextControlManager textControlManager,
      [NotNull] DocumentManager documentManager,
      [NotNull] ITabWellDockingManager dockingManager,
      [NotNull] ProjectModelElementPresentationService projectModelElementPresentationService,
      [NotNull] IExternalSourcesService externalSourcesService,
      [NotNull] INavigationDecompilationCache navigationDecompilationCache,
      [NotNull] DocumentManagerOperations documentOperations,
      [NotNull] EditorFactoryManager editorFactoryManager,
      [NotNull] IFrameFocusHelper focusHelper,
      [NotNull] IThemedIconManager themedIcnosManager)
        : base(lifetime, documentManager, locks, solution, dockingManager, projectModelElementPresentationService, textControlManager, editorFactoryManager, focusHelper, themedIcnosManager)
    {
      myExternalSourcesService = externalSourcesService;
      myNavigationDecompilationCache = navigationDecompilationCache;
      myDocumentOperations = documentOperations;
    }

    [PublicAPI]
    protected override string GetProjectFileTitle(IProjectFile projectFile)
    {
      // The tab shows the file name after EscapingFileNameUtil reverses its escaping; the rest of
      // the path is not used.
      return JetBrains.ReSharper.Feature.Services.ExternalSources.Utils.EscapingFileNameUtil.UnescapeFileName(projectFile.Name);
    }

    [PublicAPI]
    protected override object GetProjectFileTooltip(IProjectFile projectFile)
    {
      // The full path is always the first line; the extra lines appear only for files that have a
      // mapping.
      var tooltip = new StringBuilder(projectFile.Location.FullPath);
      var mapping = myExternalSourcesService.TryGetMapping(projectFile.Location);
      if (mapping != null)
      {
        tooltip.Append(string.Format("\nBound to {0} by '{1}' provider",
                                     mapping.Assembly.AssemblyName.FullName,
                                     mapping.Provider.PresentableShortName));

        // The cache lookup is only made for mapped files, so an unmapped file's tooltip is just
        // its path.
        var cacheItem = myNavigationDecompilationCache.GetCacheItem(projectFile.Location);
        if (cacheItem != null)
        {
          // e.g. ReSharper.DotPeek/EditorTab; Item7; t.System.Xml.Serialization.XmlDeserializationReader...; <C#>
          string protoMoniker = cacheItem.Moniker;
          if (protoMoniker != null && protoMoniker.StartsWith("t.", StringComparison.OrdinalIgnoreCase))
          {
            string typeName = protoMoniker.Substring("t.".Length);
            tooltip.Append(string.Format("\n\nPresentation of '{0}' type by '{1}'", typeName, cacheItem.DecompilerId));
          }
        }
      }
      return tooltip.ToString();
    }

    /// <summary>
    /// Null means no tint, both for unmapped files and for providers other than the two listed.
    /// </summary>
    [CanBeNull]
    protected override Color? GetProjectFileTabTintColor(IProjectFile projectFile)
    {
      var externalSourcesMapping =
        myExternalSourcesService.TryGetMapping(projectFile.Location);
      if (externalSourcesMapping != null)
      {
        // PDB sources get a brown tint and metadata-viewer sources a green tint; any other
        // provider gets none.
        var color = externalSourcesMapping.Provider is PdbExternalSourcesProvider
          ? Color.FromRgb(160, 90, 50)
          : externalSourcesMapping.Provider is MetadataViewerExternalSourcesProvider
            ? Color.FromRgb(90, 180, 110)
            : (Color?) null;
        return color;
      }

      return null;
    }

    /// <summary>
    /// The preventor is disposed as soon as base.AddFile returns, so saves of this path are
    /// cancelled only during the add itself, not for the life of the tab.
    /// </summary>
    protected override IProjectFile AddFile(FileSystemPath fileName)
    {
      // dotPeek bug, normally usable Ctrl-S lead to tab closing
      using (new DocumentSavePreventor(fileName, myDocumentOperations))
        return base.AddFile(fileName);
    }
  }
}
