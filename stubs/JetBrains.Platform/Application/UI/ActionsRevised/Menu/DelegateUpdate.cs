// Stand-in for the platform's next-handler update delegate.
namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public delegate bool DelegateUpdate();
}
