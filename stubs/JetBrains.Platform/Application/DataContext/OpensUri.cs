// Stand-in for the platform's component that opens a web address with the user's browser.
using System;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Application.DataContext
{
  [ShellComponent]
  public class OpensUri
  {
    public void OpenUri([NotNull] Uri uri) => uri.Open();
  }
}
