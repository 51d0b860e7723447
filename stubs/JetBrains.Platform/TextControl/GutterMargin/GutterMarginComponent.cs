// Stand-in for the platform's gutter margin component: whether the gutter of the text controls is shown, and where its popups open.
using JetBrains.Application.Settings;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;
using JetBrains.TextControl.Coords;

namespace JetBrains.TextControl.GutterMargin
{
  public abstract class GutterMarginComponent
  {
    protected GutterMarginComponent(Lifetime lifetime)
    {
    }

    public abstract IProperty<bool> IsEnabled(Lifetime lifetime, ContextRange contextRange);

    /// <summary>The stand-in opens no gutter popups of its own: none.</summary>
    public virtual IPopupWindowContext GetPopupWindowContext(Lifetime lifetime, ITextControlPos line) => null;
  }
}
