/*
 * Chooses how a highlighter effect is drawn as a SyntaxEditor custom adornment by mapping its
 * effect type to a factory delegate that builds a WPF shape. Each factory receives the text
 * bounds, a brush and a thickness, and returns a shape exactly as wide as the bounds. Underlines
 * are horizontal lines, the border effect is a thin filled bar, and the wave is a short rectangle
 * filled with a tiled zig-zag brush. Effect types drawn in other ways get no builder, and types
 * the exception messages assign to classifications or glyph tags are rejected.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Annotations;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.TextControl.DocumentMarkup;
using ActiproSoftware.Text;

namespace JetBrains.Standalone.TextControl
{
  internal static class SyntaxEditorAdornmentElementBuilder
  {
    [CanBeNull]
    internal static CustomAdornmentUiElementBuilder GetBuilder([NotNull] Effect effect)
    {
      // NONE, STRONG_TEXT_COLOR and HIGHLIGHTED_REGION return null, meaning no adornment, so
      // callers must handle null. TEXT, GUTTER_MARK and ERROR_STRIPE_MARK throw
      // InvalidOperationException, and any other value throws NotSupportedException.
      switch (effect.Type)
      {
        case EffectType.NONE:
          return null;
        case EffectType.BORDER:
          return new CustomAdornmentUiElementBuilder(GetHighlightAdornment);
        case EffectType.WAVE:
          return new CustomAdornmentUiElementBuilder(GetWaveAdornment);
        case EffectType.SOLID_UNDERLINE:
          return new CustomAdornmentUiElementBuilder(GetSolidUnderlineAdornment);
        case EffectType.DOTTED_UNDERLINE:
          return new CustomAdornmentUiElementBuilder(GetDottedUnderlineAdornment);
        case EffectType.STRONG_TEXT_COLOR:
          return null;
        case EffectType.HIGHLIGHTED_REGION:
          return null;
        case EffectType.TEXT:
          throw new InvalidOperationException("TEXT should be marked as Classification");
        case EffectType.GUTTER_MARK:
          throw new InvalidOperationException("GUTTER_MARK should be marked as GlyphTag");
        case EffectType.ERROR_STRIPE_MARK:
          throw new InvalidOperationException("ERROR_STRIPE_MARK should not be getting added to the editor.");
        default:
          throw new NotSupportedException(string.Format("Unknown effect type: {0}", effect.Type));
      }
    }

    /// <summary>
    /// Builds a horizontal line at Y=0 spanning the bounds width. WPF measures dash-array entries
    /// in multiples of the stroke thickness, so {2, 2} gives dashes and gaps each two thicknesses
    /// long.
    /// </summary>
    private static UIElement GetDottedUnderlineAdornment(TextBounds bounds, Brush foregroundbrush, double thickness)
    {
      Line line = new Line();
      line.X1 = 0;
      line.X2 = bounds.Width;
      line.Y1 = 0;
      line.Y2 = 0;
      line.StrokeDashArray = new DoubleCollection {2, 2};
      line.Stroke = foregroundbrush;
      line.SnapsToDevicePixels = true;
      return line;
    }

    /// <summary>
    /// Builds a solid horizontal line at Y=0 across the bounds width, stroked with the given
    /// thickness.
    /// </summary>
    private static UIElement GetSolidUnderlineAdornment(TextBounds bounds, Brush foregroundBrush, double thickness)
    {
      Line underlineShape = new Line();
      underlineShape.X1 = 0;
      underlineShape.X2 = bounds.Width;
      underlineShape.Y1 = 0;
      underlineShape.Y2 = 0;
      underlineShape.Stroke = foregroundBrush;
      underlineShape.StrokeThickness = thickness;
      underlineShape.SnapsToDevicePixels = true;
      return underlineShape;
    }

    /// <summary>
    /// Builds a Style that sets Shape.Fill to a tiled DrawingBrush. The path runs from (0,0) up to
    /// (1.5,-1.5), down to (4.5,1.5) and back to (6,0), one zig-zag period six units wide. The
    /// absolute viewport (0, -0.6, 6 x 4.3) makes each tile exactly one period, and Stretch.None
    /// keeps the geometry at its natural size.
    /// </summary>
    private static Style GetSquiggleStyle(Brush brush)
    {
      Style style = new Style();
      Setter setter = new Setter();
      setter.Property = Shape.FillProperty;
      DrawingBrush drawingBrush = new DrawingBrush();
      drawingBrush.Stretch = Stretch.None;
      drawingBrush.TileMode = TileMode.Tile;
      drawingBrush.Viewport = new Rect(0.0, -0.6, 6.0, 4.3);
      drawingBrush.ViewportUnits = BrushMappingMode.Absolute;
      GeometryDrawing geometryDrawing = new GeometryDrawing();
      geometryDrawing.Geometry = Geometry.Parse("M0,0 L1.5,-1.5 4.5,1.5 6,0");
      Pen pen = new Pen();
      pen.Brush = brush;
      pen.EndLineCap = PenLineCap.Square;
      pen.Thickness = 0.6;
      pen.LineJoin = PenLineJoin.Round;
      pen.MiterLimit = 10.0;
      pen.StartLineCap = PenLineCap.Square;
      geometryDrawing.Pen = pen;
      drawingBrush.Drawing = geometryDrawing;
      setter.Value = drawingBrush;
      style.Setters.Add(setter);
      return style;
    }

    /// <summary>
    /// Draws the wave as a rectangle three units high filled with the squiggle style, so a span 30
    /// units wide shows five six-unit periods.
    /// </summary>
    private static UIElement GetWaveAdornment(TextBounds bounds, Brush foregroundBrush, double thickness)
    {
      return new Rectangle
      {
        Width = bounds.Width,
        Height = 3,
        Style = GetSquiggleStyle(foregroundBrush),
        SnapsToDevicePixels = true
      };
    }

    /// <summary>
    /// Draws the border effect as a solid bar two units high filled with the brush, not as an
    /// outline around the text.
    /// </summary>
    private static UIElement GetHighlightAdornment(TextBounds bounds, Brush foregroundBrush, double thickness)
    {
      return new Rectangle
               {
                 Width = bounds.Width,
                 Height = 2,
                 Fill = foregroundBrush,
                 SnapsToDevicePixels = true
               };
    }
  }
}
