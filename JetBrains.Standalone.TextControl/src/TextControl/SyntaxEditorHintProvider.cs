using System.Collections.Generic;
using ActiproSoftware.Text;
using JetBrains.Standalone.TextControl.Services.QuickInfo;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// Kept in the properties of an editor's document: the hint at a position is the one of the first hint
  /// container attached (one per document model listener) that has one.
  /// </summary>
  public class SyntaxEditorHintProvider
  {
    private readonly List<ISyntaxEditorHintContainer> myContainers = new List<ISyntaxEditorHintContainer>();

    public void AttachContainer(ISyntaxEditorHintContainer container)
    {
      myContainers.Add(container);
    }

    public SyntaxEditorHint GetHint(TextPosition position, ITextSnapshot snapshot)
    {
      foreach (var container in myContainers)
      {
        var hint = container.GetHint(position, snapshot);
        if (hint != null)
          return hint;
      }
      return null;
    }
  }
}
