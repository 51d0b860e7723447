// Stand-in for the platform's settings key of the Assembly Explorer's view.
using JetBrains.Application.Settings;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Content
{
  [SettingsKey(null, "Assembly Explorer view")]
  public class AssemblyExplorerViewSettings
  {
    [SettingsEntry(false, "Use the new tree for the Assembly Explorer")] public bool UseNewTree;
  }
}
