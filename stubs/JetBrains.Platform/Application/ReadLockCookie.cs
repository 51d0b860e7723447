// Stand-in for the platform's read-lock cookie; the stand-in model needs no lock to be read.
using System;
using JetBrains.Util;

namespace JetBrains.Application
{
  public static class ReadLockCookie
  {
    public static IDisposable Create() => Disposable.Empty;
  }
}
