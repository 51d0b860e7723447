// Stand-in for Actipro's base of adornment managers that draw into spacers reserved inside lines.
using ActiproSoftware.Text.Tagging;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation
{
  public abstract class IntraTextAdornmentManagerBase<TView, TTag> where TView : IEditorView where TTag : IIntraTextSpacerTag
  {
    protected IntraTextAdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition)
    {
      View = view;
    }

    protected TView View { get; }

    protected IAdornmentLayer AdornmentLayer { get; set; }

    protected abstract void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<TTag> tagRange, TextBounds bounds);

    protected virtual void OnClosed() { }
  }
}
