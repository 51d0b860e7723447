// Stand-in for the platform's driver of the caches' databases; the stand-in keeps no database.
namespace JetBrains.Application.PersistentMap
{
  [ShellComponent]
  public class DbDriverManager
  {
  }
}
