/*
 * Reduces an exception to two strings in a serialisable struct, so whoever receives it needs no
 * exception types.
 */
using System;
using System.Diagnostics;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
  [Serializable]
  public struct TaskException 
  {
    private readonly string myMessage;
    private readonly string myStackTrace;

    public TaskException (string message, string stackTrace)
    {
      myMessage = message;
      myStackTrace = stackTrace;
    }

    public TaskException(Exception exception)
    {
      myMessage = exception.Message;
      myStackTrace = exception.StackTrace;
    }

    public string Message
    {
      get
      {
        return myMessage;
      }
    }

    public string StackTrace
    {
      get
      {
        return myStackTrace;
      }
    }
  }

  [DebuggerNonUserCode]
  public static class TaskExecutor
  {
    public static TaskException ConvertExceptions(Exception ex, out string message)
    {
      var exText = ExceptionRenderer.RenderException(ex);
      message = exText.Message;
      // The StackTrace field receives the full rendered text rather than only the stack, and the
      // out message repeats Message.
      return new TaskException(exText.Message, exText.FullText);
    }
  }
}
