// Stand-in for the platform's mark of a highlighter in the gutter.
using System.Windows;

namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IGutterMark
  {
    FrameworkElement CreateView();

    IGutterMarkInfo GetGutterMarkInfo(IHighlighter highlighter);
  }
}
