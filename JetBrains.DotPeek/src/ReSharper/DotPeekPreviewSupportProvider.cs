/*
 * Shell component that turns off code preview support by reporting PreviewSupport.Disabled. This
 * matches the find-results panels, whose preview-tab hooks do nothing.
 */
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Controls.TreeView;
using JetBrains.ReSharper.Feature.Services.Tree.CodePreview;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekPreviewSupportProvider : PreviewSupportProvider
  {
    public override PreviewSupport PreviewSupport => PreviewSupport.Disabled;
  }
}
