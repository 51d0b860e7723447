using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using System;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.Collapse
{
  /// <summary>
  /// Adornment manager managing collapsed region adornments. 
  /// </summary>
  public class ActiproCollapsedRegionAdornmentManager :
    IntraTextAdornmentManagerBase<IEditorView, ActiproIntraTextSpacerWithTextTag>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ActiproCollapsedRegionAdornmentManager"/> class.
    /// </summary>
    /// <param name="view">Text view.</param>
    public ActiproCollapsedRegionAdornmentManager([NotNull] IEditorView view)
      :base(view, AdornmentLayerDefinitions.CollapsedRegion)
    {
    }


    /// <summary>
    /// Adds an intra-text adornment for each visible line of the specified tag range within the adornment layer.
    /// </summary>
    /// <param name="viewLine">Text line.</param>
    /// <param name="tagRange">Tag range.</param>
    /// <param name="bounds">A <see cref="T:System.Windows.Rect" /> containing the text line bounds.</param>
    protected override void AddAdornment(
      [NotNull] ITextViewLine viewLine, 
      [NotNull] TagSnapshotRange<ActiproIntraTextSpacerWithTextTag> tagRange, 
      [NotNull] TextBounds bounds)
    {
      var el = new TextBlock
      {
        IsHitTestVisible = false
      };
      
      el.Text = tagRange.Tag.Text;
      el.FontFamily = this.View.SyntaxEditor.FontFamily;
      el.FontSize = this.View.SyntaxEditor.FontSize;
      el.Foreground = this.View.SyntaxEditor.Foreground;

      // Unbounded measure gives the text's natural width for centring.
      el.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

      // Horizontal offset that centres the text. Bounds 100 wide and text 40 wide give 30, and
      // text wider than the bounds gives a negative value.
      double xWith = (bounds.Width - el.DesiredSize.Width) / 2;

      // Rounded to whole pixels.
      var point = new Point(System.Math.Round(bounds.Left + xWith), System.Math.Round(bounds.Top));

      this.AdornmentLayer.AddAdornment(el, point, tagRange.Tag.Key, (Action<IAdornment>)null);
    }


    /// <summary>
    /// See IDisposable.
    /// </summary>
    protected override void OnClosed()
    {
      // Clears every adornment in the layer when the manager closes.
      this.AdornmentLayer.RemoveAllAdornments();
    }
  }
}
