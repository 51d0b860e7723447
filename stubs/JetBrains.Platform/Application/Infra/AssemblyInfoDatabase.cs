// Stand-in for the platform's database of facts about assembly files.
namespace JetBrains.Application.Infra
{
  [ShellComponent]
  public class AssemblyInfoDatabase
  {
  }
}
