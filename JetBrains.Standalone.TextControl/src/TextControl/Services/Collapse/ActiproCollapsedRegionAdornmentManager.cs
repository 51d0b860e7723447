/*
 * Draws the display text of collapsed regions as non-interactive text blocks on the editor's
 * collapsed-region adornment layer, one for each spacer tag range the base class passes in, and
 * clears the layer when the manager closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;
using ActiproSoftware.Windows.Media;

namespace JetBrains.Standalone.TextControl.TextControl.Services.Collapse
{
  public class ActiproCollapsedRegionAdornmentManager : IntraTextAdornmentManagerBase<IEditorView, ActiproIntraTextSpacerWithTextTag>
  {
    public ActiproCollapsedRegionAdornmentManager(IEditorView view)
      : base(view, AdornmentLayerDefinitions.CollapsedRegion)
    {
    }

    protected override void AddAdornment(ITextViewLine viewLine, ActiproSoftware.Text.Tagging.TagSnapshotRange<ActiproIntraTextSpacerWithTextTag> tagRange, TextBounds bounds)
    {
      var textBlock = new TextBlock();
      // Not hit-test visible, so mouse input reaches the editor beneath the label.
      textBlock.IsHitTestVisible = false;
      textBlock.Text = tagRange.Tag.Text;
      textBlock.FontFamily = View.SyntaxEditor.FontFamily;
      textBlock.FontSize = View.SyntaxEditor.FontSize;
      textBlock.Foreground = View.SyntaxEditor.Foreground;

      textBlock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
      // Centers the label in the spacer's bounds: bounds from 100 to 160 and a 20-wide label give
      // an offset of 20 and an x of 120, rounded to a whole pixel.
      var horizontalOffset = (bounds.Width - textBlock.DesiredSize.Width) / 2;
      var point = new Point(Math.Round(bounds.Left + horizontalOffset), Math.Round(bounds.Top));
      // The tag's key identifies this adornment on the layer.
      AdornmentLayer.AddAdornment(textBlock, point, tagRange.Tag.Key, null);
    }

    protected override void OnClosed()
    {
      AdornmentLayer.RemoveAllAdornments();
    }
  }
}
