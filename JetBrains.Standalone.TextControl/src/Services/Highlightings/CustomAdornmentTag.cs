using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using JetBrains.Annotations;

namespace JetBrains.Standalone.TextControl.Services.Highlightings
{
  /// <summary>
  /// Delegate that creates Avalon UI element for given adornment tag.
  /// NOTE! For internal use only for Syntax Editor.
  /// </summary>
  [PublicAPI]
  [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "unsigned")]
  internal delegate UIElement CustomAdornmentUiElementBuilder(TextBounds bounds, Brush foregroundBrush, double thickness);

  /// <summary>
  /// Represents tag that adorns lines in given color.
  /// </summary>
  [PublicAPI]
  public interface ICustomAdornmentTag : ITag
  {
    /// <summary>
    /// Classification whose registered style supplies the adornment's brush.
    /// </summary>
    IClassificationType ClassificationType { get; }
    /// <summary>
    /// Line thickness passed on to the element builder.
    /// </summary>
    double Thickness { get; }
    /// <summary>
    /// Builds the visual for one tagged text range; must not return null.
    /// </summary>
    [NotNull]
    UIElement BuildElement(TextBounds bounds, IHighlightingStyleRegistry highlightingStyleRegistry);
  }

  /// <summary>
  /// Adornment tag of a highlighter's effect: the style registered for its classification type gives
  /// the brush, the builder draws the effect over the text bounds.
  /// </summary>
  internal class CustomAdornmentTag : ICustomAdornmentTag
  {
    [CanBeNull] private readonly CustomAdornmentUiElementBuilder myBuilder;

    public CustomAdornmentTag([NotNull] IClassificationType classificationType, [CanBeNull] CustomAdornmentUiElementBuilder builder, double thickness)
    {
      ClassificationType = classificationType;
      myBuilder = builder;
      Thickness = thickness;
    }

    public IClassificationType ClassificationType { get; private set; }

    public double Thickness { get; private set; }

    public UIElement BuildElement(TextBounds bounds, IHighlightingStyleRegistry highlightingStyleRegistry)
    {
      var style = highlightingStyleRegistry[ClassificationType];
      // An effect that draws nothing (no builder) still gets an element, an empty one.
      if (myBuilder == null)
        return new System.Windows.Controls.Canvas();
      return myBuilder(bounds, style != null ? style.Foreground : null, Thickness);
    }
  }
}
