using System;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon
{
  /// <summary>
  /// An exception that is thrown within test case, that must ensure trace capturing to check the results of execution
  /// </summary>
  public class RequireCaptureTracesException : Exception
  {
    /// <summary>
    /// Carries no message or data; the exception type alone signals that traces must be captured.
    /// </summary>
    public RequireCaptureTracesException()
    {
    }
  }
}
