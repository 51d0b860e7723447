namespace JetBrains.DotPeek.ProcessExplorer
{
  /// <summary>
  /// One record of a CLR event-tracing session; its process id ties it to the process it was seen in.
  /// </summary>
  public interface IEtwClrRecord : IProcessExplorerData
  {
  }
}
