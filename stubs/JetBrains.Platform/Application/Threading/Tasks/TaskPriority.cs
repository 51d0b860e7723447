// Stand-in for the platform's task priority.
namespace JetBrains.Application.Threading.Tasks
{
  public enum TaskPriority
  {
    Normal
  }
}
