/*
 * Keeps the docking layout string in application-wide settings and provides the signal that
 * triggers reapplying it; reads and writes go through a live settings binding created for the
 * component lifetime.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking {
  [ShellComponent]
  public class ActiProLayoutSettingsManager : IActiProLayoutSettingsManager {
    [NotNull] protected IContextBoundSettingsStoreLive SettingsStoreLive;

    public ActiProLayoutSettingsManager(Lifetime lifetime, ISettingsStore settingsStore) {
      SettingsStoreLive = settingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
      ApplyLayout = new SimpleSignal(lifetime, "ApplyLayoutSignal");
    }

    public virtual string GetLayout() {
      return SettingsStoreLive.GetValue((DockSiteLayoutSettings s) => s.Layout);
    }

    public virtual void SaveLayout(string layout) {
      SettingsStoreLive.SetValue((DockSiteLayoutSettings s) => s.Layout, layout);
    }

    /// <summary>
    /// ActiProLayoutManager advises this signal and reloads the stored layout each time it fires.
    /// </summary>
    [NotNull]
    public ISimpleSignal ApplyLayout { get; private set; }
  }
}
