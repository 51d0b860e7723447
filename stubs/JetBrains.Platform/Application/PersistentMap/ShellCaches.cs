// Stand-in for the platform's caches of the shell; the stand-in keeps none on disk.
namespace JetBrains.Application.PersistentMap
{
  [ShellComponent]
  public class ShellCaches
  {
  }
}
