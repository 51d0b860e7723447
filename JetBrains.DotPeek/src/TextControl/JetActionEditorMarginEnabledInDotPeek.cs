/*
 * Makes the editor's action margin applicable and enabled in every settings context. The live
 * query returns one shared property fixed at true, and the transient query reads that same value.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;
using JetBrains.TextControl.JetActionMargin;

namespace JetBrains.DotPeek.TextControl
{
  [ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class JetActionEditorMarginEnabledInDotPeek : JetActionEditorMarginBehavior
  {
    /// <summary>
    /// One property serves every caller; the lifetime and context range arguments are ignored.
    /// </summary>
    readonly Property<bool> myAlwaysEnabled = new Property<bool>("JetActionEditorMarginEnabledInDotPeek");

    public JetActionEditorMarginEnabledInDotPeek(IMainWindowPopupWindowContext mainWindowPopupWindowContext) 
      : base(mainWindowPopupWindowContext)
    {
      // Set once here and not changed anywhere else in this class.
      myAlwaysEnabled.Value = true;
    }

    public override bool IsApplicable()
    {
      return true;
    }

    public override IProperty<bool> IsEnabledLive(Lifetime lifetime, ContextRange contextRange)
    {
      return myAlwaysEnabled;
    }

    public override bool IsEnabledTransient(ContextRange contextRange)
    {
      return myAlwaysEnabled.Value;
    }
  }
}
