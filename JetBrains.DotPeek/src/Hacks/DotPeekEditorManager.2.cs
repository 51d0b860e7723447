using System;
using System.Collections.Generic;
using System.Windows.Media;
using JetBrains.Annotations;
using JetBrains.Application.Icons;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.WindowManagement;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel.Storage;
using JetBrains.DotPeek.Resources;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Utils;
using JetBrains.Standalone.Ide.Ide.Editors;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.TextControl;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  [SolutionComponent]
  public class DotPeekEditorManager : StandaloneEditorManager
  {
    /// <summary>
    /// Looks up the assembly and provider behind a native file path; files with no mapping get
    /// plain tooltips and no tint.
    /// </summary>
    [NotNull] private readonly IExternalSourcesService myExternalSourcesService;
    [NotNull] private readonly INavigationDecompilationCache myNavigationDecompilationCache;
    /// <summary>
    /// Handed to DocumentSavePreventor so AddFile can hook save events.
    /// </summary>
    [NotNull] private readonly IDocumentStorageHelpers myDocumentOperations;

    public DotPeekEditorManager(Lifetime lifetime,
      IShellLocks locks,
      ISolution solution,
      [NotNull] ITextControlManager textControlManager,
      [NotNull] DocumentManager documentManager,
      [NotNull] IDockingManager dockingManager,
      [NotNull] ProjectModelElementPresentationService projectModelElementPresentationService,
      [NotNull] IExternalSourcesService externalSourcesService,
      [NotNull] INavigationDecompilationCache navigationDecompilationCache,
      [NotNull] IDocumentStorageHelpers documentOperations,
      [NotNull] [ItemNotNull] IEnumerable<IStandaloneCustomProjectFileViewFactory> viewFactories,
      [NotNull] IFrameFocusHelper focusHelper,
      [NotNull] IThemedIconManager themedIconsManager,
      [NotNull] ISettingsStore settingsStore,
      [NotNull] TextControlCreator textControlCreator,
      [NotNull] StandaloneTextControlViewFactory textControlViewFactory)
      : base(lifetime,
        locks,
        solution,
        textControlManager,
        documentManager,
        dockingManager,
        projectModelElementPresentationService,
        viewFactories,
        focusHelper,
        themedIconsManager,
        settingsStore,
        textControlCreator,
        textControlViewFactory)
    {
      myExternalSourcesService = externalSourcesService;
      myNavigationDecompilationCache = navigationDecompilationCache;
      myDocumentOperations = documentOperations;
    }

    /// <summary>
    /// File names of external sources are stored escaped; the tab shows the unescaped form.
    /// </summary>
    protected override string GetProjectFileTitle(IProjectFile projectFile)
    {
      return EscapingFileNameUtil.UnescapeFileName(projectFile.Name);
    }

    /// <summary>
    /// Without a mapping the tooltip is just the full path. Otherwise it is rich text holding the
    /// path and the assembly's full name. It then either describes the presented type or only names
    /// the provider.
    /// </summary>
    protected override object GetProjectFileTooltip(IProjectFile projectFile)
    {
      var mapping = myExternalSourcesService.TryGetMapping(projectFile.Location.ToNativeFileSystemPath());
      if (mapping == null)
        return projectFile.Location.FullPath;

      var toolTipText = RichText.Format(Strings.BoundTo__Text, projectFile.Location.FullPath,
        mapping.Assembly.AssemblyName.FullName);

      var style = new TextStyle(JetFontStyles.Bold);
      var providerName = new RichText(mapping.Provider.PresentableShortName, style);

      var moniker = myNavigationDecompilationCache.GetCacheItem(projectFile.Location.ToNativeFileSystemPath())
        ?.Moniker;
      // A moniker beginning with "t." in any case names a type. For "t.Foo.Bar", the tooltip adds
      // a blank line and says that Foo.Bar is presented by the provider, both in bold.
      if (moniker != null && moniker.StartsWith("t.", StringComparison.OrdinalIgnoreCase))
      {
        var type = moniker.Substring("t.".Length);
        const string separator = "\n\n";
        toolTipText = toolTipText.Append(separator).Append(RichText.Format(Strings.PresentationOfTypeBy_Text,
          new RichText(type, style), providerName));
      }
      else
        toolTipText = toolTipText.Append(
          RichText.Format(Strings.ByProvider_Text, providerName));
      return toolTipText;
    }

    /// <summary>
    /// PDB-backed sources are tinted with RGB 160,90,50 and metadata-viewer sources with
    /// 90,180,110; other providers and unmapped files get null, so no tint.
    /// </summary>
    [CanBeNull]
    protected override Color? GetProjectFileTabTintColor(IProjectFile projectFile)
    {
      var externalSourcesMapping =
        myExternalSourcesService.TryGetMapping(projectFile.Location.ToNativeFileSystemPath());
      if (externalSourcesMapping != null)
      {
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
    /// The preventor is disposed as soon as the base call returns, so saves of this path are
    /// blocked only while the file is being added.
    /// </summary>
    protected override IProjectFile AddFile(VirtualFileSystemPath fileName)
    {
      using (DocumentSavePreventor.PreventDocumentSave(fileName, myDocumentOperations))
        return base.AddFile(fileName);
    }
  }
}
