/*
 * Renders a ProcessTreeCellAutomation as single-line rich text with a transparent background,
 * inside a border with 2 pixels of horizontal padding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JetBrains.Annotations;
using JetBrains.UI.Avalon.Controls;
using JetBrains.UI.RichText;
using JetBrains.Application.UI.Automation;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.ProcessExplorer
{
  [ViewAttribute(ViewKind.SmartFixed)]
  public class ProcessTreeCellView : ViewControl<ProcessTreeCellAutomation>
  {
    protected override UIElement OnRenderView(Lifetime lifetime, ProcessTreeCellAutomation automation)
    {
      var text   = automation.RichText;
      // Text that does not fit is not wrapped. The tooltip repeats the full text only when it is
      // non-empty, so empty cells show no tooltip.
      var result = new RichTextPresenter(text)
                   {
                     IsAutoContrasted = true,
                     TextWrapping = TextWrapping.NoWrap,
                     ToolTip = string.IsNullOrEmpty(text.Text) ? null : text,
                     Background = Brushes.Transparent
                   };
      
      return new Border
             {
               Child = result,
               Padding = new Thickness(2, 0, 2, 0)
             };
    }
  }
}
