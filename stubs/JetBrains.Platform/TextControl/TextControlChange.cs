// Stand-in for the platform's batch of caret, selection and visible-area changes of a text control, fired through the change manager.
using JetBrains.Application.changes;

namespace JetBrains.TextControl
{
  public class TextControlChange
  {
    public TextControlChange(ITextControl textControl) { TextControl = textControl; }

    public ITextControl TextControl { get; }
    public object CaretChange { get; set; }
    public object SelectionChange { get; set; }
    public object VisibleAreaChange { get; set; }

    public void FireIfNotEmpty(ChangeManager changeManager)
    {
      if (CaretChange != null || SelectionChange != null || VisibleAreaChange != null)
        changeManager.OnProviderChanged(TextControl as IChangeProvider, this);
    }
  }
}
