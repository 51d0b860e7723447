/*
 * Declares the persisted main window position and state as a settings key nested under the dialog
 * window settings.
 */
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.Settings;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.UI;
using JetBrains.UI.Application;
using JetBrains.UI.RichText;
using JetBrains.UI.Settings;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek
{
  [SettingsKey(typeof (DialogWindowsSettings), "DotPeek Main Window Settings")]
  public class DotPeekMainWindowSettings
  {
    /// <summary>
    /// Each field defines an entry in the key's settings schema; values are read and written
    /// through the settings store, not by assigning the field.
    /// </summary>
    [SettingsEntry("Empty", "Window position")] public readonly Rect Position;
    [SettingsEntry(null, "Window state")] public readonly WindowState State;
  }
}
