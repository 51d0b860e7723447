// Stand-in for the platform's descriptor of the Find Results tool window, titled so.
using JetBrains.Application;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.PsiFeatures.UIInteractive.Core.Presentation
{
  [ShellComponent]
  public class FindResultsToolWindowDescriptor : ToolWindowDescriptor
  {
    public FindResultsToolWindowDescriptor()
    {
      Id = new ToolWindowId("Find Results", "FindResults");
      Text = "Find Results";
    }
  }
}
