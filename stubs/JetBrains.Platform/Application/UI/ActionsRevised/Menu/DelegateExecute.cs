// Stand-in for the platform's next-handler execute delegate.
namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public delegate void DelegateExecute();
}
