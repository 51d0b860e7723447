// Stand-in for the platform's kinds of preview beside a tree browser.
namespace JetBrains.IDE.TreeBrowser
{
  public enum PreviewSupport { None, Optional, Required, NoCaption }
}
