using System;

namespace JetBrains.DotPeek.About
{
  /// <summary>
  /// Web pages that the Help menu opens.
  /// </summary>
  public static class AboutLinks
  {
    /// <summary>
    /// The introduction page. Its address is not in the checkout, so a blank page stands for it.
    /// </summary>
    public static readonly Uri IntroductionPage = new Uri("about:blank");
  }
}
