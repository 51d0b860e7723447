/*
 * Status-bar view for the symbol server indicator that renders only the symbol server themed icon.
 * The automation object passed in is not used when rendering.
 */
using System.Windows;
using JetBrains.Application.UI.Automation;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.Lifetimes;
using JetBrains.UI.Icons;
using JetBrains.UI.SrcView.Automation;

namespace JetBrains.DotPeek.SymbolServer
{
  [View(ViewKind.StatusBar)]
  // ReSharper disable once ClassNeverInstantiated.Global
  public class SymbolServerIndicatorView : ViewControl<SymbolServerIndicatorAutomation>
  {
    protected override UIElement OnRenderView(Lifetime lifetime, SymbolServerIndicatorAutomation automation)
    {
      return new ThemedIconViewImage(DotPeekThemedIcons.SymbolServer.Id);
    }
  }
}
