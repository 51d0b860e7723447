/*
 * Keeps the Actipro theme in step with a Theme property, which comes from the optional theming
 * configuration or, if that is absent, from local defaults. The constructor wires everything up. A
 * change to CurrentTheme picks an Actipro theme name and native-theme flag, stores both in fields,
 * applies them globally and raises the base colour-change event. Elements later reported as Visual
 * Studio elements are themed from those stored fields. While syncing is on, the installed Visual
 * Studio theme id is read, looked up in a Guid table and written back to CurrentTheme. System
 * colour changes re-run this sync through a grouping event with a 1500 ms delay.
 */
namespace JetBrains.Standalone.TabWell.StdApplicationUI.Theming
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using ActiproSoftware.Windows.Controls.Docking;
  using ActiproSoftware.Windows.Controls.Docking.Switching;
  using ActiproSoftware.Windows.Themes;
  using JetBrains.Annotations;
  using JetBrains.Application;
  using JetBrains.Application.Interop.NativeHook;
  using JetBrains.DataFlow;
  using JetBrains.Interop.WinApi;
  using JetBrains.Threading;
  using JetBrains.UI.Components.Theming;
  using JetBrains.Application.UI.Components.Theming;
  using JetBrains.UI.Components.Utils;
  using JetBrains.UI.StdApplicationUI;
  using JetBrains.UI.Theming;
  using JetBrains.Application.UI.Theming;
  using JetBrains.UI.Wpf;
  using JetBrains.UI.Wpf.Converters;
  using JetBrains.Util;
  using JetBrains.Util.Interop;
  using JetBrains.Util.Logging;
  using JetBrains.Util.Vs;
  using Microsoft.Win32;
  using ThemeManager = JetBrains.UI.Components.Theming.ThemeManager;

  [ShellComponent]
  public class ActiproThemeManager : ThemeManager
  {
    /// <summary>
    /// Maps a theme id read from Visual Studio's registry value or settings file to the Theme to
    /// use; two ids map to Theme.Default, and an id missing from the table leaves CurrentTheme
    /// unchanged.
    /// </summary>
    private static readonly Dictionary<Guid, Theme> ourVsThemeMap = new Dictionary<Guid, Theme>
                                                      {
                                                        { new Guid("{1DED0138-47CE-435E-84EF-9EC1F439B749}"), Theme.Dark },
                                                        { new Guid("{A4D6A176-B948-4B29-8C66-53C97A1ED7D0}"), Theme.Default },
                                                        { new Guid("{a5c004b4-2d4b-494e-bf01-45fc492522c7}"), Theme.Default },
                                                        { new Guid("{DE3DBBCD-F642-433C-8353-8F1DF4370ABA}"), Theme.Vs2012 }
                                                      };

    /// <summary>
    /// Merges bursts of WM_SYSCOLORCHANGE notifications so TrySyncToVsTheme runs once per burst
    /// after the delay set in the constructor, not once per message.
    /// </summary>
    [NotNull] private readonly GroupingEvent mySyncToVsThemeEvent;
    /// <summary>
    /// Written only by the CurrentTheme change handler and read by the ThemingAwareChanged handler,
    /// so Visual Studio elements get the same name and flag that were last applied globally.
    /// </summary>
    private string myCurrentThemeName;
    private bool myNativeThemesEnabled;

    [NotNull]
    public readonly IProperty<Theme> CurrentTheme;

    public ActiproThemeManager(
      [NotNull] Lifetime lifetime,
      [NotNull] IThreading threading,
      [NotNull] IViewable<IThemeColorFiller> fillers,
      [NotNull] IWpfMainWindow wpfMainWindow,
      [NotNull] IWindowsHookManager hookManager,
      [NotNull] PlatformResourceDictionary platformResourceDictionary,
      [Optional, CanBeNull] IApplicationThemingConfig themingConfig)
      : base(lifetime, threading, fillers)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (threading == null) throw new ArgumentNullException("threading");
      if (fillers == null) throw new ArgumentNullException("fillers");
      if (wpfMainWindow == null) throw new ArgumentNullException("wpfMainWindow");
      if (hookManager == null) throw new ArgumentNullException("hookManager");
      if (platformResourceDictionary == null) throw new ArgumentNullException("platformResourceDictionary");

      IProperty<bool> syncToVsTheme;
      IProperty<bool> useMainWindowChrome;
      // Without a configuration, syncing and window chrome start switched off. The DockSite
      // background style is installed only in this branch.
      if (themingConfig == null)
      {
        CurrentTheme = new Property<Theme>("CurrentTheme", Theme.Default);
        syncToVsTheme = new Property<bool>("SyncToVsTheme", false);
        useMainWindowChrome = new Property<bool>("UseMainWindowChrome", false);
        InitDockSiteStyle(lifetime, platformResourceDictionary);
      }
      else
      {
        CurrentTheme = themingConfig.CurrentTheme;
        syncToVsTheme = themingConfig.SyncToVsTheme;
        useMainWindowChrome = themingConfig.UseMainWindowChrome;
      }

      ThemeCatalogRegistrarBase<ThemesMetroThemeCatalog>.Register();

      // While UseMainWindowChrome is true, each non-null main window gets a new WindowChrome. The
      // bracket sets the chrome back to null when that window's or the flag's lifetime ends.
      useMainWindowChrome.WhenTrue(lifetime, lt => wpfMainWindow.MainWindow.ForEachValue_NotNull(lt, (ltWindow, window) =>
        ltWindow.AddBracket(
          () => WindowChrome.SetChrome(window, new WindowChrome()),
          () => WindowChrome.SetChrome(window, null))));

      mySyncToVsThemeEvent = threading.GroupingEvents.CreateEvent(lifetime, "SyncToVsThemeEvent", TimeSpan.FromMilliseconds(1500), Rgc.Guarded,
                                                                  TrySyncToVsTheme);

      // Track main window messages and set theme accordingly
      syncToVsTheme.WhenTrue(lifetime, lt =>
                                       {
                                         // Syncs once at the moment the flag turns true, then
                                         // hooks WM_SYSCOLORCHANGE (window handle IntPtr.Zero) for
                                         // as long as it stays true; each message only fires the
                                         // grouping event.
                                         TrySyncToVsTheme();
                                         hookManager.AdviseWindowMessage(lt, IntPtr.Zero, WindowsMessages.WM_SYSCOLORCHANGE, false, args => mySyncToVsThemeEvent.FireIncoming());
                                       });

      CurrentTheme.Change.Advise_HasNew(lifetime, args =>
                                                  {
                                                    // Theme.Default gives Generic with native themes
                                                    // off, Theme.Dark gives MetroDark with them on, and
                                                    // Theme.Vs2012 gives MetroLight with them on; any
                                                    // other value is logged and handled as Default.
                                                    switch (args.New)
                                                    {
                                                      case Theme.Default:
                                                        myCurrentThemeName = ThemeName.Generic.ToString();
                                                        myNativeThemesEnabled = false;
                                                        break;
                                                      case Theme.Dark:
                                                        myCurrentThemeName = ThemeName.MetroDark.ToString();
                                                        myNativeThemesEnabled = true;
                                                        break;
                                                      case Theme.Vs2012:
                                                        myCurrentThemeName = ThemeName.MetroLight.ToString();
                                                        myNativeThemesEnabled = true;
                                                        break;
                                                      default:
                                                        Logger.LogError("Unknown color theme {0}.", args.New);
                                                        goto case Theme.Default;
                                                    }

                                                    // Sets the flag and the name on Actipro's global
                                                    // ThemeManager, then FireColorThemeChanged(true)
                                                    // notifies the base manager's listeners.
                                                    ActiproSoftware.Windows.Themes.ThemeManager.AreNativeThemesEnabled = myNativeThemesEnabled;
                                                    ActiproSoftware.Windows.Themes.ThemeManager.CurrentTheme = myCurrentThemeName;
                                                    FireColorThemeChanged(true);
                                                  });

      ThemeManager.ThemingAwareChanged.Advise(lifetime, pair =>
                                                        {
                                                          // Under the Default theme no per-element theme is
                                                          // set, and sources that are not FrameworkElement are
                                                          // ignored.
                                                          if (CurrentTheme.Value == Theme.Default) return;
                                                          var element = pair.First as FrameworkElement;
                                                          if (element == null) return;

                                                          // Awareness values other than the two cases below
                                                          // leave the element untouched.
                                                          switch (pair.Second)
                                                          {
                                                              // We always want to theme Visual Studio tool windows
                                                            case ThemeManager.ThemingAwareness.VisualStudioElement:
                                                              ThemeElement(element, myCurrentThemeName, myNativeThemesEnabled);
                                                              break;

                                                              // Explicitly set the theme of floating Visual Studio windows to Light since we don't currently have control over these
                                                            case ThemeManager.ThemingAwareness.VisualStudioFloater:
                                                              ThemeElement(element, ActiproSoftware.Windows.Themes.ThemeName.MetroLight.ToString(), false);
                                                              break;
                                                          }
                                                        });
    }

    private void TrySyncToVsTheme()
    {
      // Only Visual Studio 11 and later are read; nothing changes if no version is found.
      Version version = VisualStudioUtil.HighestInstalledVersion;
      if (version == null || version.Major < 11) return;

      string colorId;

      // Version 11 keeps the id as the CurrentTheme string value under its registry root's General
      // key, and read errors are logged silently. Later versions keep it in a settings file whose
      // path must first have its Visual Studio variables expanded.
      if (version.Major == 11)
      {
        string rootKey = VisualStudioUtil.GetRegistryRootKey(version) + @"\General";
        colorId = RegistryEx.InWin32(Registry.CurrentUser).GetStringValue(rootKey, "CurrentTheme", new OnError("Vs11Theme", Logger.LogExceptionSilently, false));
      }
      else
      {
        string file = VisualStudioUtil.TryGetSettingsFilePath(version);
        if (file == null) return;
        file = VisualStudioUtil.ExpandVsVariables(file, version);

        colorId = TryReadVsThemeGuid(file);
      }

      Guid colorGuid;
      // A null or unparsable id, for example from a missing file or an absent Theme element, ends
      // the sync with no change.
      if (!Guid.TryParse(colorId, out colorGuid)) return;
      // An unknown Guid falls back to the current value, so the assignment below leaves the theme
      // as it was.
      var currentTheme = ourVsThemeMap.TryGetValue(colorGuid, CurrentTheme.Value);
      CurrentTheme.Value = currentTheme;
    }

    private static string TryReadVsThemeGuid([NotNull] string vssettingsFile)
    {
      string result = null;

      // Any exception from parsing the path or reading the XML is swallowed here, so the method
      // returns null.
      Logger.CatchSilent(() =>
                         {
                           FileSystemPath file = FileSystemPath.TryParse(vssettingsFile);
                           if (file.IsEmpty) return;

                           // Moves forward to the first FontsAndColors element, then to its first
                           // Theme descendant, and takes that element's Id attribute; if either
                           // element is missing, result stays null.
                           file.ReadStream(stream => stream.ReadXml(reader =>
                             {
                               // Find FontAndColors > Theme > Id
                               if (reader.ReadToFollowing("FontsAndColors") &&
                                   reader.ReadToDescendant("Theme"))
                               result = reader.GetAttribute("Id");
                             }));
                         });

      return result;
    }

    /// <summary>
    /// Sets the native flag and theme name on this one element through Actipro's per-element
    /// setters rather than on the global manager.
    /// </summary>
    private static void ThemeElement([NotNull] FrameworkElement element, [NotNull] string themeName, bool themeNatives)
    {
      ActiproSoftware.Windows.Themes.ThemeManager.SetAreNativeThemesEnabled(element, themeNatives);
      ActiproSoftware.Windows.Themes.ThemeManager.SetTheme(element, themeName);

      // Window chrome is styled explicitly for each window
      var window = element as Window;
      // Every window themed here gets a new WindowChrome, whatever the UseMainWindowChrome setting
      // is.
      if (window != null)
        WindowChrome.SetChrome(window, new WindowChrome());
    }

    /// <summary>
    /// Overrides the DockSite background with a live theme colour. The style is based on the
    /// application's current DockSite style, so its other setters are kept. It is merged into the
    /// platform resources tied to the given lifetime.
    /// </summary>
    private void InitDockSiteStyle([NotNull] Lifetime lifetime, [NotNull] PlatformResourceDictionary platformResourceDictionary)
    {
      IProperty<EitherColor> dockSiteBackground = CreateLiveColor(lifetime, ThemeColor.ActiProDockSiteBackground);

      // Builds the binding path from the property names Value and WpfColor on the live colour
      // property. The binding therefore follows changes to the colour.
      string bindingPath = @nameof.Property(() => dockSiteBackground.Value) + "." + @nameof.Property(() => dockSiteBackground.Value.WpfColor);

      var dockSiteStyle = new Style(typeof(DockSite))
      {
        BasedOn = (Style)Application.Current.FindResource(typeof(DockSite))
      };
      dockSiteStyle.Setters.Add(new Setter(Control.BackgroundProperty,
                                           new Binding
                                           {
                                             Source = dockSiteBackground,
                                             Path = new PropertyPath(bindingPath),
                                             Converter = new ColorToBrushConverter()
                                           }));

      var dockSiteStyle2 = new ResourceDictionary {{typeof(DockSite), dockSiteStyle}};
      platformResourceDictionary.PlatformResources.MergedDictionaries.Add(lifetime, dockSiteStyle2);
    }
  }
}
