// Stand-in for the platform's processor of commands (undoable edits; none here).
using JetBrains.Application;

namespace JetBrains.Application.CommandProcessing
{
  [ShellComponent]
  public class CommandProcessor : ICommandProcessor
  {
  }
}
