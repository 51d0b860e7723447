/*
 * Keeps the main WPF window's icon and title in step with the branding and a settable caption, and
 * turns window closing into an application shutdown request. The title is rebuilt whenever a
 * window appears or the caption changes. Closing is cancelled and replaced by a shutdown request
 * unless the product has been permanently refused permission to run.
 */
using System;
using System.Text;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;
using JetBrains.UI.Application;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow {
  [EnvironmentComponent]
  public class WpfMainWindowBranding {
    private const string AdminTitleSuffix = " (Administrator)";

    private readonly IWpfMainWindow myMainWindow;
    [CanBeNull] private readonly IWindowBranding myBranding;
    private readonly IProperty<string> myCaption;

    public WpfMainWindowBranding([NotNull] Lifetime lifetime, [NotNull] IWpfMainWindow mainWindow, IWindowBranding branding = null) {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (mainWindow == null) throw new ArgumentNullException("mainWindow");

      myMainWindow = mainWindow;
      myBranding = branding;
      myCaption = new Property<string>("WpfMainWindowBranding.Caption");

      // Runs for the current window and for each later one. Null windows are ignored in
      // UpdateBranding.
      myMainWindow.MainWindow.ForEachValue(lifetime, (lt, window) => UpdateBranding(window));
      // A cleared caption passes null, which leaves only the product-name part of the title.
      myCaption.Change.Advise(lifetime, args => UpdateTitle(args.HasNew ? args.New : null));
    }

    public IProperty<string> Caption {
      get { return myCaption; }
    }

    protected virtual string GetTitleSuffix() {
      return null;
    }

    private void UpdateBranding(Window window) {
      if (window == null) return;

      if (myBranding != null)
        myBranding.SetIconWpf(window);

      UpdateTitle(Caption.Value);
    }

    private void UpdateTitle(string caption) {
      var window = myMainWindow.MainWindow.Value;
      if (window == null) return;
      window.Title = BuildTitle(caption);
    }

    /// <summary>
    /// Example: caption "Notes", no branding, no suffix and not elevated gives "Notes – JetBrains
    /// Product". When elevated, " (Administrator)" is appended last. An empty caption also drops
    /// the dash separator.
    /// </summary>
    private string BuildTitle(string caption) {
      var result = new StringBuilder();

      if (!string.IsNullOrEmpty(caption)) {
        result.Append(caption);
        result.Append(" – ");
      }

      var wholeProductName = myBranding != null ? myBranding.CompanyName + " " + myBranding.ProductDisplayName : "JetBrains Product";
      result.Append(wholeProductName);

      var titleSuffix = GetTitleSuffix();
      if (!string.IsNullOrEmpty(titleSuffix)) {
        result.Append(string.Concat(" ", titleSuffix));
      }

      if (ProcessUtil.IsRunningElevated())
        result.Append(AdminTitleSuffix);

      return result.ToString();
    }
  }

  [EnvironmentComponent]
  public class WpfMainWindowCloseComponent {
    private readonly ReportsProductsAllowedToRun myReportsProductsAllowedToRun;
    private readonly ApplicationShutdownRequests myShutdowner;

    public WpfMainWindowCloseComponent(Lifetime lifetime, IWpfMainWindow wpfMainWindow, ReportsProductsAllowedToRun reportsProductsAllowedToRun,
      ApplicationShutdownRequests shutdowner) {
      myReportsProductsAllowedToRun = reportsProductsAllowedToRun;
      myShutdowner = shutdowner;

      // The Closing handler is attached for the lifetime of each window value and removed when
      // that lifetime ends, so a replaced window keeps no handler.
      wpfMainWindow.MainWindow.ForEachValue(lifetime, (lt, window) =>
        lt.AddBracket(
          () => window.Closing += OnMainWindowClosing,
          () => window.Closing -= OnMainWindowClosing));
    }

    /// <summary>
    /// When the verdict is negative and permanent, the close goes ahead. Otherwise the close is
    /// cancelled and a shutdown is requested instead.
    /// </summary>
    private void OnMainWindowClosing(object sender, System.ComponentModel.CancelEventArgs args) {
      if (myReportsProductsAllowedToRun.ProductCanBeStartedVerdict.Value.IsNegativePermanent())
        return;
      args.Cancel = true;
      myShutdowner.ShutdownRequested();
    }
  }
}
