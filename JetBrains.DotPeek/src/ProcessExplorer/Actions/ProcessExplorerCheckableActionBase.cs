/*
 * Base class for process explorer menu items that show a check mark. Subclasses supply the
 * property value to display and the action to run. Update and Execute both look up the
 * ProcessExplorer component from the data context before calling them.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.ProcessExplorer.Actions
{
  public abstract class ProcessExplorerCheckableActionBase : ICheckableAction
  {
    protected abstract bool GetPropertyValue([NotNull] ProcessExplorer processExplorer);

    protected abstract void Execute([NotNull] ProcessExplorer processExplorer);

    public bool Update(IDataContext context, CheckedActionPresentation presentation)
    {
      var tool = context.TryGetComponent<ProcessExplorer>();

      // Without a ProcessExplorer the item is shown unchecked, and Update still returns true, so
      // it stays enabled.
      presentation.Checked = tool != null && GetPropertyValue(tool);

      return true;
    }

    public void Execute(IDataContext context)
    {
      ProcessExplorer tool = context.TryGetComponent<ProcessExplorer>();

      // Execute does nothing when no ProcessExplorer is available, so subclasses always receive a
      // non-null instance.
      if (tool == null) return;

      Execute(tool);
    }
  }
}
