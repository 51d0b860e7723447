/*
 * Shows the Open from GAC dialog owned by the main WPF window and returns the paths it yields.
 * Within one lifetime it binds the application-wide settings store and creates the dialog with the
 * GAC scanner. It also ties the dialog's position to a stored settings entry. Everything bound to
 * that lifetime ends when Execute returns.
 */
using System.Windows.Forms;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.UI.Settings;
using JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow;
using JetBrains.Util;

namespace JetBrains.DotPeek.OpenFromGac
{
  [ShellComponent]
  public class OpenFromGacDialogOwner
  {
    readonly ISettingsStore mySettingsStore;
    readonly IWpfMainWindow myWPFMainWindow;
    readonly GacScanner myGacScanner;

    public OpenFromGacDialogOwner(ISettingsStore settingsStore, IWpfMainWindow wpfMainWindow, GacScanner gacScanner)
    {
      mySettingsStore = settingsStore;
      myWPFMainWindow = wpfMainWindow;
      myGacScanner = gacScanner;
    }

    public FileSystemPath[] Execute()
    {
      return Lifetimes.Using(lifetime =>
        {
          var mainWindow = myWPFMainWindow.MainWindow.Value;

          // The store binding and the position property share the lifetime from Lifetimes.Using,
          // so both end once the dialog has returned.
          var dialogBoundStore = mySettingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);

          var dialog = new OpenFromGacDialog(lifetime, myGacScanner) { Owner = mainWindow };

          var position = dialogBoundStore.GetValueProperty(lifetime, (OpenFromGacDialogSettings s) => s.Position);
          OwnedDialogPosition.BindToSettings(lifetime, position, dialog, myWPFMainWindow);

          return dialog.Execute();
        });
    }
  }

  /// <summary>
  /// Settings key, nested under DialogWindowsSettings, that holds the dialog's saved position.
  /// </summary>
  [SettingsKey(typeof(DialogWindowsSettings), "Open from Gac dialog settings")]
  public class OpenFromGacDialogSettings
  {
    [SettingsEntry("[0,0](300,335)", "MRU dialog position.")]
    public readonly OwnedDialogPosition Position;
  }
}
