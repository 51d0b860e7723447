// Stand-in for the platform's preconditions, as callers name them through JetBrains.Util: the read-only token is the data-flow one.
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class StandardPreconditions
  {
    public class ReadonlyToken : DataFlow.StandardPreconditions.ReadonlyToken
    {
      public ReadonlyToken([NotNull] string reason) : base(reason) { }
    }
  }
}
