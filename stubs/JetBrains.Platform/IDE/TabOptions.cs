// Stand-in for the platform's ways of opening an editor tab.
namespace JetBrains.IDE
{
  public enum TabOptions
  {
    Default,
    ForceNewTab,
    AlwaysNewTab,
  }
}
