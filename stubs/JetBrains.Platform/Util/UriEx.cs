// Stand-in for the platform's web address helpers: opening an address with the user's browser.
using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class UriEx
  {
    public static void Open([NotNull] this Uri uri) => Process.Start(uri.AbsoluteUri);
  }
}
