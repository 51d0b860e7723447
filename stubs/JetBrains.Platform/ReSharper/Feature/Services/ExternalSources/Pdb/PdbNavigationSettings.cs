// Stand-in for the platform's settings key of navigation to sources through symbol files.
using System.Collections.Generic;
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb
{
  [SettingsKey(null, "Navigation to sources from symbol files")]
  public class PdbNavigationSettings
  {
    [SettingsEntry(true, "Use sources from symbol files when available")] public bool UseSymbolFiles;
    [SettingsEntry(false, "Allow downloading from remote locations")] public bool Download;
    [SettingsEntry(false, "Enable private Source Link support")] public bool SourceLinkV3;

    /// <summary>Folder substitutions, an indexed entry: the original folder mapped to the local one.</summary>
    public IDictionary<string, string> FolderSubstitutions;
  }
}
