/*
 * Gutter margin component for the standalone text control that keeps the margin switched on and
 * places its tooltips. IsEnabled ignores the range and returns one property fixed at true.
 * GetPopupWindowContext finds the gutter element for the line's text control. It then builds a
 * popup context whose layouter docks the tooltip at a small square anchored at the gutter's left
 * edge and the line's top, offset by the popup caption location. Without a gutter element, it
 * falls back to the base behaviour.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;
using JetBrains.Standalone.TextControl;
using JetBrains.TextControl.Coords;
using JetBrains.TextControl.GutterMargin;
using JetBrains.UI.Extensions;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.SrcView.Controls.JetPopupMenu.Impl;
using JetBrains.UI.Utils;

namespace JetBrains.DotPeek.TextControl
{
  [ShellComponent]
  public class GutterMarginEnabledInDotPeek : GutterMarginComponent
  {
    private readonly SyntaxEditorGutterManager myGutterManager;
    private readonly IMainWindowPopupWindowContext myMainWindowPopupWindowContext;
    /// <summary>
    /// Created once with the value true and returned by every IsEnabled call. It lives as long as
    /// the component's lifetime.
    /// </summary>
    private readonly Property<bool> myAlwaysEnabled;

    public GutterMarginEnabledInDotPeek([NotNull] Lifetime lifetime,
                                        [NotNull] SyntaxEditorGutterManager gutterManager,
                                        [NotNull] IMainWindowPopupWindowContext mainWindowPopupWindowContext) : base(lifetime)
    {
      if (lifetime == null) throw new ArgumentNullException(nameof(lifetime));
      if (gutterManager == null) throw new ArgumentNullException(nameof(gutterManager));
      if (mainWindowPopupWindowContext == null) throw new ArgumentNullException(nameof(mainWindowPopupWindowContext));

      myGutterManager = gutterManager;
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;

      myAlwaysEnabled = new Property<bool>(lifetime, nameof(GutterMarginEnabledInDotPeek) + "." + nameof(this.myAlwaysEnabled), true);
    }

    public override IProperty<bool> IsEnabled(Lifetime lifetime, ContextRange contextRange)
    {
      return myAlwaysEnabled;
    }

    public override IPopupWindowContext GetPopupWindowContext(Lifetime lifetime, ITextControlPos line)
    {
      if (lifetime == null) throw new ArgumentNullException(nameof(lifetime));
      if (line == null) throw new ArgumentNullException(nameof(line));

      // tooltip position duplicates that of the folding tooltip
      System.Windows.FrameworkElement owner = myGutterManager.GetGutterMarginElement(line.TextControl);
      // If the text control has no gutter element, the base class builds the popup context.
      if (owner == null)
        return base.GetPopupWindowContext(lifetime, line);

      // we need to get element design coordinates, not pixels
      // because this is how PopupLayouter works
      System.Windows.Rect lineRect = line.ToScreen().ToAvalonRect96();

      System.Windows.Rect elementRect = owner.GetElementBoundsInScreenPixels();

      double scrollWidth = System.Windows.SystemParameters.VerticalScrollBarWidth;
      // The anchor is a square one vertical scroll bar width wide. Its X is the gutter's screen X
      // converted from pixels to 96-dpi units, and its Y is the line's top.
      StaticAnchoringRect anchoringRect = new StaticAnchoringRect(lifetime,
        new System.Windows.Rect(new System.Drawing.Size((int)elementRect.X, 0).ToAvalonVector96().X, lineRect.Y, scrollWidth, scrollWidth));

      IPopupWindowContext popupWindowContext = myMainWindowPopupWindowContext.Create(lifetime);

      return popupWindowContext.OverrideLayouter(lifetime,
        (layouterLifetime) =>
          {
            // The offset is taken from the popup menu caption location for the gutter's screen
            // rectangle, in 96-dpi units. The anchor is moved by its negative.
            System.Windows.Vector shadowOffset =
              ((System.Drawing.Size)JetPopupMenuView.GetCaptionLocation(((RECT)elementRect).FromScreenArea())).ToAvalonVector96();

            TransformedAnchoringRect transformedAnchoringRect = anchoringRect.Transform(layouterLifetime, -shadowOffset);

            // Places the popup using the TopLeft anchoring of the shifted rectangle.
            return new DockingLayouter(layouterLifetime, transformedAnchoringRect, new[] { UI.Anchoring2D.TopLeft }, 0, true);
          });
    }
  }
}
