// Stand-in for the platform's ways of opening an editor tab.
namespace JetBrains.IDE
{
  public enum TabOptions
  {
    Default,
    ForceNewTab,
    AlwaysNewTab,
    /// <summary>A preview tab that the next such navigation reuses, kept once edited.</summary>
    FreezableVeryTemp,
  }
}
