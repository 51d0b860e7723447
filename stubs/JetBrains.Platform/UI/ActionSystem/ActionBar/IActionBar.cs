// Stand-in for the platform's action bar: a toolbar of actions that updates their state.
namespace JetBrains.UI.ActionSystem.ActionBar
{
  public interface IActionBar
  {
    bool Visible { get; }

    void Update();
  }
}
