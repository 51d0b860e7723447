/*
 * Turns off code preview in tree browsers by reporting PreviewSupport.None.
 */
using JetBrains.IDE.TreeBrowser;
using JetBrains.ReSharper.Feature.Services.Tree.CodePreview;
using JetBrains.Application;


namespace JetBrains.DotPeek
{
  [ShellComponent]
  public class DotPeekPreviewSupportProvider : PreviewSupportProvider
  {
    public override PreviewSupport PreviewSupport
    {
      get { return PreviewSupport.None; }
    }
  }
}
