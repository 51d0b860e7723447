// Stand-in for the platform's marker of an executable action whose Update runs on the main thread.
namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public interface INeedMainThreadToUpdateAction : IExecutableAction
  {
  }
}
