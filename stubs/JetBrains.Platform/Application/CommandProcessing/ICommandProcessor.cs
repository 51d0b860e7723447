// Stand-in for the platform's processor of commands (undoable edits).
namespace JetBrains.Application.CommandProcessing
{
  public interface ICommandProcessor
  {
  }
}
