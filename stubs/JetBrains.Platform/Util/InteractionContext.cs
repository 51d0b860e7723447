// Stand-in for the platform's contexts in which a path is parsed (which file system it belongs to); here every path is local.
namespace JetBrains.Util
{
  public enum InteractionContext
  {
    SolutionContext
  }
}
