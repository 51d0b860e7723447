/*
 * Creation parameters for a WPF text control, passing the document and window frame unchanged to
 * the generic base typed to IWpfTextControl.
 */
using JetBrains.Annotations;
using JetBrains.DocumentModel;
using JetBrains.TextControl;
using JetBrains.UI.WindowManagement;

namespace JetBrains.Standalone.TextControl.TextControl
{
  public class CreateWpfTextControlParams : CreateTextControlParams<IWpfTextControl>
  {
    public CreateWpfTextControlParams([NotNull] IDocument document, [NotNull] WindowFrame frame)
      : base(document, frame)
    {
    }
  }
}
