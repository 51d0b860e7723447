// Stand-in for the platform's parameters of a new WinForms text control.
using JetBrains.Annotations;
using JetBrains.DocumentModel;
using JetBrains.UI.WindowManagement;

namespace JetBrains.TextControl
{
  public class CreateWinFormsTextControlParams : CreateTextControlParams<ITextControl>
  {
    public CreateWinFormsTextControlParams([NotNull] IDocument document, [NotNull] WindowFrame frame) : base(document, frame) { }
  }
}
