/*
 * Draws the error stripe as WPF rectangles on a canvas. BindToDocument subscribes to the
 * document's marker changes and invalidation, and each of those events, like each resize, rebuilds
 * every bar from scratch in InvalidateErrorStripe. A bar's height on the stripe follows the ratio
 * of its marker's start offset to the text length. The bound document is cleared when the binding
 * lifetime ends, and from then on a rebuild leaves the stripe empty.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.TextControl.ErrorStripe;
using JetBrains.UI.PopupWindowManager;
using JetBrains.Application.UI.Components;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// The error stripe beside a text control: one bar per marker of the document bound to it, as high up the
  /// stripe as its start is in the text.
  /// </summary>
  public class SyntaxEditorErrorStripeControl : Canvas
  {
    private const double MarkerHeight = 3;
    private readonly IShellLocks myLocks;
    private ErrorStripeDocumentBase myDocument;

    public SyntaxEditorErrorStripeControl(Lifetime lifetime, IShellLocks locks, IWindowsHookManager windowsHookManager,
      MainWindowPopupWindowContext mainWindowPopupWindowContext, IFontsManager theming)
    {
      myLocks = locks;
      // Bar widths and tops come from ActualWidth and ActualHeight, so a resize has to rebuild
      // them.
      SizeChanged += (sender, args) => InvalidateErrorStripe();
    }

    public void BindToDocument(Lifetime lifetime, ErrorStripeDocumentBase document)
    {
      myDocument = document;
      document.DocumentMarkers.Change.Advise(lifetime, args => InvalidateErrorStripe());
      document.Invalidated.Advise(lifetime, InvalidateErrorStripe);
      // After the binding ends the stripe forgets the document, so later resizes draw nothing.
      lifetime.AddAction(() => myDocument = null);
    }

    public void InvalidateErrorStripe()
    {
      // Clearing first makes each call a full rebuild, so bars of removed markers disappear.
      Children.Clear();
      if (myDocument == null || myDocument.DocumentMarkers.Value == null) return;
      var length = myDocument.TextControl.Document.GetTextLength();
      foreach (var marker in myDocument.DocumentMarkers.Value)
      {
        var bar = new Rectangle
        {
          Width = ActualWidth,
          Height = MarkerHeight,
          Fill = new SolidColorBrush(Color.FromArgb(marker.Color.A, marker.Color.R, marker.Color.G, marker.Color.B)),
          ToolTip = marker.ToolTip
        };
        // A marker at offset 50 of 200 characters on a 103-pixel stripe gets top (103 - 3) * 50 /
        // 200 = 25; subtracting the bar height keeps the last bar inside the stripe, and an empty
        // text puts bars at the top instead of dividing by zero.
        SetTop(bar, length == 0 ? 0 : (ActualHeight - MarkerHeight) * marker.Range.StartOffset / length);
        Children.Add(bar);
      }
    }
  }
}
