// Stand-in for the platform's choice of what a failing call does.
namespace JetBrains.Util.Interop
{
  public enum OnError
  {
    Throw,
    Ignore
  }
}
