// Stand-in for the platform's interaction context of the local machine.
namespace JetBrains.Util
{
  public class LocalInteractionContext
  {
    public static readonly LocalInteractionContext Instance = new LocalInteractionContext();
  }
}
