/*
 * Checks whether the user has accepted the license agreement and, if not, waits for the main WPF
 * window, queues a modal license dialog on it, and closes that window when the user declines.
 * Acceptance is kept in application-wide settings as a flag plus, outside EAP builds, the accepted
 * license version. A release build therefore asks again whenever the stored version is below the
 * current constant. The legal text is loaded from embedded resources only while acceptance is
 * missing, and CheckAndAskUser depends on the constructor having loaded it.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.Settings.WellKnownRootKeys;
using JetBrains.Application.StdApplicationUI;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeekCommon.src;
using JetBrains.UI.Extensions;
using JetBrains.UI.License;
using JetBrains.UI.StdApplicationUI;

namespace JetBrains.DotPeek
{
  [ShellComponent]
  class DotPeekLicenseAgreement
  {
    private readonly string myLegalNoticeText;
    private readonly IWindowBranding myWindowBranding;
    private readonly OpensUri myOpensUri;
    private readonly IContextBoundSettingsStore mySettings;
    /// <summary>
    /// Version stamp written on release acceptance; a user whose stored version is lower, for
    /// example 1000, fails the &gt;= 1100 test in IsLicenseAccepted and is asked again.
    /// </summary>
    private const int ReleaseLicenseVersion = 1100;

    public DotPeekLicenseAgreement(Lifetime lifetime,
                                   IWindowBranding windowBranding,
                                   OpensUri opensUri,
                                   IWpfMainWindow mainWindow,
                                   ISettingsStore settingsStore,
                                   IThreading threading)
    {
      myWindowBranding = windowBranding;
      myOpensUri = opensUri;
      // Bound for the component lifetime and read live, so later checks see the values
      // CheckAndAskUser writes.
      mySettings = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);

      if (IsLicenseAccepted())
        return;

      // EAP and release builds show different agreement texts.
      var stream = GlobalDefines.IsEap ? DotPeekProductResources.LicenseAgreement : DotPeekProductResources.ReleaseLicenseAgreement;

      using (var reader = new StreamReader(stream))
        myLegalNoticeText = reader.ReadToEnd();

      // Runs for each non-null main window value, so acceptance is checked again because an
      // earlier window may already have recorded it.
      mainWindow.MainWpfWindow.ForEachValue_NotNull(
        lifetime,
        (lt, wnd) =>
                      {
                        if (!IsLicenseAccepted())
                        {
                          threading.Queue(
                            lt,
                            "AskLicense",
                            () =>
                              {
                                // Read again inside the queued action because the window may have
                                // been replaced or cleared between queueing and running.
                                var ownerWindow = mainWindow.MainWpfWindow.Value;
                                if (ownerWindow != null)
                                {
                                  if (!CheckAndAskUser(ownerWindow))
                                  {
                                    // Declining the agreement closes the main window.
                                    ownerWindow.Close();
                                  }
                                }
                              }
                            );
                        }
                      });
    }

    /// <summary>
    /// Returns true at once if already accepted; otherwise shows the form modally, owned by the
    /// given window, and on OK stores the flag and, in release builds, the version before returning
    /// true.
    /// </summary>
    bool CheckAndAskUser(Window window)
    {
      if (IsLicenseAccepted())
        return true;

      var licenseTitle = myWindowBranding.ProductDisplayName + " License Agreement";
      using (var form = new LicenseAgreementForm(licenseTitle, myLegalNoticeText, myWindowBranding, myOpensUri) { TopMost = true })
      {
        var result = form.ShowDialog(window.GetWin32WindowForced()) == System.Windows.Forms.DialogResult.OK;

        if (result)
        {
          mySettings.SetValue((DotPeekLicenseAgreementSettings x) => x.Accepted, true);
          if (!GlobalDefines.IsEap)
          {
            mySettings.SetValue((DotPeekLicenseAgreementSettings x) => x.AcceptedVersion, ReleaseLicenseVersion);
          }
        }

        return result;
      }
    }

    /// <summary>
    /// EAP builds need only the Accepted flag; release builds also need AcceptedVersion to be at
    /// least ReleaseLicenseVersion, so the default of 0 yields false.
    /// </summary>
    bool IsLicenseAccepted()
    {
      if (!mySettings.GetValue((DotPeekLicenseAgreementSettings x) => x.Accepted))
        return false;

      if (GlobalDefines.IsEap)
        return true;

      var version = mySettings.GetValue((DotPeekLicenseAgreementSettings x) => x.AcceptedVersion);
      return version >= ReleaseLicenseVersion;
    }
  }

  [SettingsKey(typeof(DotPeekSettings), "DotPeek's License Agreement")]
  public class DotPeekLicenseAgreementSettings
  {
    [SettingsEntry(false, "License was accepted by user")] public readonly bool Accepted;

    /// <summary>
    /// Stays 0 until a release build records acceptance.
    /// </summary>
    [SettingsEntry(0, "License version was accepted by user")] public readonly int AcceptedVersion;
  }

  /// <summary>
  /// Settings root under which the license agreement key is nested.
  /// </summary>
  [SettingsKey(typeof(Missing), "DotPeek specific settings")]
  public class DotPeekSettings
  {
  }
}
