// Stand-in for the platform's wait cursor shown while the cookie lives.
using System;

namespace JetBrains.UI.Utils
{
  public sealed class WaitCursorCookie : IDisposable
  {
    public void Dispose() { }
  }
}
