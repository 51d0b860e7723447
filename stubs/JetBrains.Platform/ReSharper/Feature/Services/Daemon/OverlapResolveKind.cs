// Stand-in for the platform's rule of what a highlighting does where it overlaps another.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public enum OverlapResolveKind
  {
    NONE
  }
}
