// Stand-in for the platform's change manager: the stand-in's model does not change, so it passes on no changes.
namespace JetBrains.Application.changes
{
  [ShellComponent]
  public class ChangeManager
  {
  }
}
