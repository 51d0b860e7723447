// Stand-in for the platform's host of the context notifications (the background-task notice shown over an editor).
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.UI.ContextNotifications;

namespace JetBrains.UI.SrcView.ContextNotifications
{
  public abstract class ContextNotificationHostBase
  {
    protected ContextNotificationHostBase([NotNull] Lifetime lifetime, [NotNull] IThreading threading, [NotNull] ISettingsStore settingsStore, [NotNull] IActionManager actionManager)
    {
    }

    protected abstract bool CanRemoveLastTask([NotNull] IDataContext context);

    [NotNull]
    public ContextNotificationControl CreateControl(IFeaturePartsContainer container)
    {
      return new ContextNotificationControl();
    }
  }
}
