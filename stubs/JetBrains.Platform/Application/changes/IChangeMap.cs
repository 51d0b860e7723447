// Stand-in for the platform's map of the changes of one round of the change manager, by provider.
namespace JetBrains.Application.changes
{
  public interface IChangeMap
  {
    T GetChange<T>(IChangeProvider provider) where T : class;
  }
}
