// Stand-in for the platform's choice of what a transaction does when it ends without being told.
namespace JetBrains.Application
{
  public enum DefaultAction
  {
    Commit,
    Rollback
  }
}
