// Stand-in for the platform's answer to whether tree views show a preview of the code of their nodes.
using JetBrains.Application.UI.Controls.TreeView;

namespace JetBrains.ReSharper.Feature.Services.Tree.CodePreview
{
  public abstract class PreviewSupportProvider
  {
    public abstract PreviewSupport PreviewSupport { get; }
  }
}
