// Stand-in for the platform's runnable part of a bulb menu item.
namespace JetBrains.UI.BulbMenu
{
  public interface IExecutableItem
  {
    void Execute();
  }
}
