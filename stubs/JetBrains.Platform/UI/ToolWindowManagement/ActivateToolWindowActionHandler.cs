// Stand-in for the platform's action that shows the tool window of a descriptor.
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.UI.ToolWindowManagement
{
  public abstract class ActivateToolWindowActionHandler<TDescriptor> : IExecutableAction where TDescriptor : ToolWindowDescriptor
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.TryGetComponent<ToolWindowManager>() != null;

    /// <summary>
    /// Only the first class whose descriptor is a TDescriptor is shown; with no manager in the
    /// context nothing happens.
    /// </summary>
    public void Execute(IDataContext context, DelegateExecute nextExecute)
      => context.TryGetComponent<ToolWindowManager>()?.Classes.Classes.FirstOrDefault(c => c.Descriptor is TDescriptor)?.Show();
  }
}
