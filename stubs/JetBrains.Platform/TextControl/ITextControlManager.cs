// Stand-in for the platform's manager of the open text controls: which ones there are and which was focused last.
using JetBrains.DataFlow;

namespace JetBrains.TextControl
{
  public interface ITextControlManager
  {
    ICollectionEvents<ITextControl> TextControls { get; }

    IProperty<ITextControl> LastFocusedTextControl { get; }
  }
}
