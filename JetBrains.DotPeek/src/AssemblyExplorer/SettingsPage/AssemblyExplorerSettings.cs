using JetBrains.Application.Settings;

namespace JetBrains.DotPeek.AssemblyExplorer.SettingsPage
{
  /// <summary>
  /// The settings of the Assembly Explorer: the tree as it was left, kept across runs.
  /// </summary>
  [SettingsKey(null, "Assembly Explorer")]
  public class AssemblyExplorerSettings
  {
    [SettingsEntry("", "The tree of the Assembly Explorer, as XML")] public string Model;
  }
}
