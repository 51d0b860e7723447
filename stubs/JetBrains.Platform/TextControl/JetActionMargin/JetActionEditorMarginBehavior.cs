// Stand-in for the platform's behaviour of the editor's action margin: whether the margin is shown, per settings context.
using JetBrains.Application.Settings;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;

namespace JetBrains.TextControl.JetActionMargin
{
  public abstract class JetActionEditorMarginBehavior
  {
    protected JetActionEditorMarginBehavior(IMainWindowPopupWindowContext mainWindowPopupWindowContext) { }

    public abstract bool IsApplicable();

    public abstract IProperty<bool> IsEnabledLive(Lifetime lifetime, ContextRange contextRange);

    public abstract bool IsEnabledTransient(ContextRange contextRange);
  }
}
