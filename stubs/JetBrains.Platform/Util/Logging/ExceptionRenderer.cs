// Stand-in for the platform's exception renderer: an exception's message and its full text with the stack traces.
using System;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Util.Logging
{
  public static class ExceptionRenderer
  {
    public class ExceptionText
    {
      public ExceptionText([NotNull] string message, [NotNull] string fullText) { Message = message; FullText = fullText; }

      [NotNull] public string Message { get; }

      [NotNull] public string FullText { get; }
    }

    /// <summary>
    /// A compound exception is rendered as its exceptions, one after another; a wrapper (a task's aggregate of one exception, an
    /// invocation's exception) has the message of the exception it carries.
    /// </summary>
    [NotNull]
    public static ExceptionText RenderException([NotNull] Exception exception)
    {
      if (exception is TargetInvocationException && exception.InnerException != null || (exception as AggregateException)?.InnerExceptions.Count == 1)
        return new ExceptionText(RenderException(exception.InnerException).Message, exception.ToString());
      var compound = exception as CompoundException;
      if (compound == null || compound.Exceptions.Count == 0)
        return new ExceptionText(exception.Message, exception.ToString());
      var parts = compound.Exceptions.Select(RenderException).ToArray();
      return new ExceptionText(string.Join(Environment.NewLine, parts.Select(p => p.Message)), string.Join(Environment.NewLine + Environment.NewLine, parts.Select(p => p.FullText)));
    }
  }
}
