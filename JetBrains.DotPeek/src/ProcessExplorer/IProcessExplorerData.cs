/*
 * Data behind one process explorer row, keyed by the id of its process.
 */
namespace JetBrains.DotPeek.ProcessExplorer
{
  public interface IProcessExplorerData
  {
    int ProcessId { get; }
  }
}
