/*
 * Overrides DefaultSupportUpdates to report that updates are supported and that the updates option
 * page is shown.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.UI.Updates;

namespace JetBrains.DotPeek.Updates
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekSupportUpdates : DefaultSupportUpdates
  {
    public override bool UpdatesAreSupported => true;
    public override bool ShowUpdatesOptionPage => true;
  }
}
