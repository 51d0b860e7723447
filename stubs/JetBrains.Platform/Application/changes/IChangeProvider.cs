// Stand-in for the platform's source of changes in the change manager: it answers a change of what it depends on with a change of its own, or null.
namespace JetBrains.Application.changes
{
  public interface IChangeProvider
  {
    object Execute(IChangeMap changeMap);
  }
}
