// Stand-in for the platform's choice of what a failing call does: throw, ignore, or hand the exception to a handler.
using System;
using JetBrains.Annotations;

namespace JetBrains.Util.Interop
{
  public sealed class OnError
  {
    public static readonly OnError Throw = new OnError("Throw", null, true);
    public static readonly OnError Ignore = new OnError("Ignore", null, false);

    public OnError([NotNull] string id, [CanBeNull] Action<Exception> handler, bool rethrow)
    {
      Id = id;
      Handler = handler;
      Rethrow = rethrow;
    }

    [NotNull] public string Id { get; }
    [CanBeNull] public Action<Exception> Handler { get; }
    public bool Rethrow { get; }

    public override string ToString() => Id;
  }
}
