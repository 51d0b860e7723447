// Stand-in for the platform's compilation-context cookie; the stand-in's compiled elements print without a context.
using System;
using JetBrains.Util;

namespace JetBrains.ReSharper.Psi
{
  public static class CompilationContextCookie
  {
    public static IDisposable GetExplicitUniversalContextIfNotSet() => Disposable.Empty;
  }
}
