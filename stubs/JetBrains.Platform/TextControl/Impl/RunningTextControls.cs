// Stand-in for the platform's list of the text controls that are open.
using JetBrains.Application;
using JetBrains.DataFlow;

namespace JetBrains.TextControl.Impl
{
  [ShellComponent]
  public class RunningTextControls
  {
    public CollectionEvents<ITextControl> TextControls { get; } = new CollectionEvents<ITextControl>(Lifetime.Eternal, "RunningTextControls.TextControls");
  }
}
