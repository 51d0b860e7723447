// Stand-in for the platform's handler of an update asked of a tree browser.
namespace JetBrains.IDE.TreeBrowser
{
  public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);
}
