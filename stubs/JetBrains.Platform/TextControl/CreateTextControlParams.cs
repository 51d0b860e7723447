// Stand-in for the platform's parameters of a new text control: its document and frame.
using JetBrains.Annotations;
using JetBrains.DocumentModel;
using JetBrains.UI.WindowManagement;

namespace JetBrains.TextControl
{
  public abstract class CreateTextControlParams<TTextControl> where TTextControl : ITextControl
  {
    protected CreateTextControlParams([NotNull] IDocument document, [NotNull] WindowFrame frame)
    {
      Document = document;
      Frame = frame;
    }

    [NotNull] public IDocument Document { get; }
    [NotNull] public WindowFrame Frame { get; }
  }
}
