// Stand-in for the platform's exception that tells a cancelled process.
using System;

namespace JetBrains.Application.Progress
{
  public class ProcessCancelledException : OperationCanceledException
  {
  }
}
