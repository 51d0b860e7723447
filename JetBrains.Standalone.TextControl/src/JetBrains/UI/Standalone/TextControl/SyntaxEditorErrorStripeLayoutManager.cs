/*
 * Limits the error stripe layouts this editor offers to the right-hand one; every other behaviour
 * is inherited from the base layout manager, which gets the same lifetime and settings store.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.TextControl.ErrorStripe;

namespace JetBrains.UI.Standalone.TextControl
{
  [ShellComponent]
  public class SyntaxEditorErrorStripeLayoutManager : ErrorStripeLayoutManager
  {
    /// <summary>
    /// Adds no state of its own, so the lifetime and settings store are simply passed to the base.
    /// </summary>
    public SyntaxEditorErrorStripeLayoutManager(
      [NotNull] Lifetime lifetime, [NotNull] SettingsStore settingsStore)
      : base(lifetime, settingsStore)
    {
    }

    /// <summary>
    /// Only the right-hand stripe layout is offered for this editor.
    /// </summary>
    public override ErrorStripeLayout AvailableLayouts
    {
      get { return ErrorStripeLayout.Right; }
    }
  }
}
