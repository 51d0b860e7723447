/*
 * Asks for license acceptance and closes the main window if the user declines. Acceptance is
 * stored in application-wide settings as a flag. When GlobalDefines.IsEap is false, it also needs
 * a stored version that reaches ReleaseLicenseVersion. The constructor returns early if acceptance
 * is already recorded. Otherwise it loads the license text and queues a prompt each time a main
 * window appears.
 */
using System.IO;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.DotPeekCommon.src;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.Settings;
using JetBrains.UI.License;
using JetBrains.UI.StdApplicationUI;
using System.Windows;
using JetBrains.Application;

namespace JetBrains.DotPeek.License;

[ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
[UsedImplicitly]
internal class DotPeekLicenseAgreement
{
  /// <summary>
  /// Loaded only when acceptance was missing at construction; otherwise it stays null, and no
  /// prompt is ever queued in that case.
  /// </summary>
  private readonly string myLegalNoticeRtf;
  private readonly IUIApplication myUIApplication;

  private readonly IContextBoundSettingsStore mySettings;
  private const int ReleaseLicenseVersion = 1200;

  public DotPeekLicenseAgreement(Lifetime lifetime, IUIApplication application, IWpfMainWindow mainWindow, ISettingsStore settingsStore, IThreading threading)
  {
    myUIApplication = application;

    var settings = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
    mySettings = settings;

    if (IsLicenseAccepted())
      return;

    // EAP builds read one license text and other builds read the release text.
    using (var reader = new StreamReader(GlobalDefines.IsEap
      ? DotPeekProductResources.LicenseAgreement
      : DotPeekProductResources.ReleaseLicenseAgreement))
    {
      myLegalNoticeRtf = reader.ReadToEnd();
    }
    
    // The callback runs for each non-null main window, and acceptance is checked again because a
    // prompt for an earlier window may already have recorded it.
    mainWindow.MainWpfWindow.ForEachValue_NotNull(lifetime, (lt, wnd) =>
    {
      if (!IsLicenseAccepted())
        threading.Queue(lt, "AskLicense", () =>
        {
          // The window is re-read when the queued action runs, since it may have become null by
          // then.
          var window = mainWindow.MainWpfWindow.Value;
          if (window != null && !CheckAndAskUser())
            window.Close();
        });
    });
  }

  private bool CheckAndAskUser()
  {
    if (IsLicenseAccepted())
      return true;

    string header = $"{myUIApplication.WindowBranding.ProductDisplayName} License Agreement";
    if (!LicenseAgreementWindow.ShowModal (myUIApplication,
        header, myLegalNoticeRtf))
      return false;

    mySettings.SetValue((DotPeekLicenseAgreementSettings x) => x.Accepted, true);
    // Only non-EAP builds store ReleaseLicenseVersion, which is what IsLicenseAccepted compares
    // against for them.
    if (!GlobalDefines.IsEap)
      mySettings.SetValue((DotPeekLicenseAgreementSettings x) => x.AcceptedVersion, ReleaseLicenseVersion);

    return true;
  }

  private bool IsLicenseAccepted()
  {
    if (mySettings.GetValue((DotPeekLicenseAgreementSettings x) => x.Accepted) == false)
      return false;

    if (GlobalDefines.IsEap)
      return true;

    // With the default stored AcceptedVersion of 0, 0 >= 1200 is false, so a flag set under an EAP
    // build still triggers the prompt in a non-EAP build.
    return mySettings.GetValue((DotPeekLicenseAgreementSettings x) => x.AcceptedVersion) >= ReleaseLicenseVersion;
  }
}

[SettingsKey(typeof(DotPeekSettings), typeof(Strings), nameof(Strings.DotPeeksLicenseAgreementSettingDescription))]
public class DotPeekLicenseAgreementSettings
{
  /// <summary>
  /// The defaults of false and 0 mean nothing counts as accepted until CheckAndAskUser writes these
  /// entries.
  /// </summary>
  [SettingsEntry(false, typeof(Strings), nameof(Strings.LicenseWasAcceptedByUserSettingDescription))]
  public readonly bool Accepted;

  [SettingsEntry(0, typeof(Strings), nameof(Strings.LicenseVersionWasAcceptedByUserSettingDescription))]
  public readonly int AcceptedVersion;
}
