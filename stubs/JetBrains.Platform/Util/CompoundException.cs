// Stand-in for the platform's compound exception: several exceptions carried as one.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public class CompoundException : Exception
  {
    public CompoundException() : base("") { }

    [NotNull] public List<Exception> Exceptions { get; } = new List<Exception>();

    public override string Message => string.Join(Environment.NewLine, Exceptions.Select(e => e.Message));
  }
}
