using System.Windows;
using ActiproSoftware.Text.Tagging;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.Collapse
{
  /// <summary>
  /// Spacer of a collapsed region: it reserves room for the region's text, as measured by the
  /// builder, and carries the text that the adornment manager draws there.
  /// </summary>
  public class ActiproIntraTextSpacerWithTextTag : IIntraTextSpacerTag
  {
    private readonly ISyntaxEditorTextSizeBuilder myBuilder;
    private double myBaseline;
    private Size mySize;
    private bool myMeasured;

    public ActiproIntraTextSpacerWithTextTag([NotNull] object key, [NotNull] ISyntaxEditorTextSizeBuilder builder, [CanBeNull] string text)
    {
      Key = key;
      myBuilder = builder;
      Text = text ?? string.Empty;
    }

    public object Key { get; private set; }

    [NotNull]
    public string Text { get; private set; }

    public Size Size
    {
      get { Measure(); return mySize; }
    }

    public double Baseline
    {
      get { Measure(); return myBaseline; }
    }

    private void Measure()
    {
      if (myMeasured) return;
      myBuilder.GetTextSizes(Text, out myBaseline, out mySize);
      myMeasured = true;
    }
  }
}
