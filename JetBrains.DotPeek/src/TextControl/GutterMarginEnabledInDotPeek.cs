/*
 * A shell gutter margin component that keeps the editor gutter permanently enabled and places its
 * popup menu beside the clicked line. IsEnabled ignores the settings range and returns one
 * property, fixed at true for the component's lifetime. GetPopupWindowContext builds a square
 * anchor at the gutter's edge on the clicked line. It then overrides the main window popup layout
 * so the menu is docked relative to that anchor, offset by the menu caption's position.
 */
#region

using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.UI.CrossFramework;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.TextControl.Coords;
using JetBrains.TextControl.GutterMargin;
using JetBrains.UI;
using JetBrains.UI.Extensions;
using JetBrains.UI.SrcView.Controls.JetPopupMenu.Impl;
using JetBrains.UI.Utils;
using Size = System.Drawing.Size;

#endregion

namespace JetBrains.DotPeek.TextControl
{
  [ShellComponent]
  public class GutterMarginEnabledInDotPeek : GutterMarginComponent
  {
    private readonly SyntaxEditorGutterManager myGutterManager;
    private readonly IMainWindowPopupWindowContext myMainWindowPopupWindowContext;
    private readonly Property<bool> myAlwaysEnabled;

    public GutterMarginEnabledInDotPeek([NotNull] Lifetime lifetime,
                                        [NotNull] SyntaxEditorGutterManager gutterManager,
                                        [NotNull] IMainWindowPopupWindowContext mainWindowPopupWindowContext)
      : base(lifetime)
    {
      // The null checks follow the base call, so the base constructor has already received the
      // lifetime.
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (gutterManager == null) throw new ArgumentNullException("gutterManager");
      if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");

      myGutterManager = gutterManager;
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
      myAlwaysEnabled = new Property<bool>(lifetime, "GutterMarginEnabledInDotPeek.myAlwaysEnabled", true);
    }

    public override IProperty<bool> IsEnabled(Lifetime lifetime, Application.Settings.ContextRange contextRange)
    {
      return myAlwaysEnabled;
    }

    public override IPopupWindowContext GetPopupWindowContext(Lifetime lifetime, ITextControlPos line)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (line == null) throw new ArgumentNullException("line");

      var gutterMarginElement = myGutterManager.GetGutterMarginElement(line.TextControl);
      // When this text control has no gutter element, placement falls back to the base class.
      if (gutterMarginElement == null) return base.GetPopupWindowContext(lifetime, line);

      var lineRect = line.ToScreen().ToAvalonRect96();
      var gutterRect = gutterMarginElement.GetElementBoundsInScreenPixels();
      var gutterX96 = new Size((int)gutterRect.X, 0).ToAvalonVector96().X;

      // The anchor square is as wide as a vertical scroll bar; it takes X from the gutter's bounds
      // and Y from the line's screen rectangle, both in 96-DPI units.
      var buttonSize = System.Windows.SystemParameters.VerticalScrollBarWidth;
      var anchoringRect = new StaticAnchoringRect(lifetime,
        new System.Windows.Rect(gutterX96, lineRect.Y, buttonSize, buttonSize));

      var windowContext = myMainWindowPopupWindowContext.Create(lifetime);

      // Align the menu along its caption, basically.
      return windowContext.OverrideLayouter(
        lifetime, nextLifetime =>
        {
          // The caption offset is computed for the DPI of the screen area under the gutter, then
          // converted to 96-DPI units to match the anchor.
          var captionLocation = ((Size)JetPopupMenuView.GetCaptionLocation(
                                  DpiResolutions.FromScreenArea((RECT)gutterRect)))
                                              .ToAvalonVector96();

          // This runs inside the layouter factory, so the offset and the shifted anchor are
          // rebuilt for every layout lifetime rather than once.
          var transformedAnchoringRect = anchoringRect.Transform(nextLifetime, -captionLocation);
          return new DockingLayouter(nextLifetime, transformedAnchoringRect,
            new[] {new Anchoring2D(Anchoring.Center, Anchoring.Center)}, 0, true);
        });
    }
  }
}
