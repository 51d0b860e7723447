// Stand-in for the platform's exception for a string that is no path.
using System;

namespace JetBrains.Util
{
  public class InvalidPathException : ArgumentException
  {
    public InvalidPathException(string message) : base(message) { }
  }
}
