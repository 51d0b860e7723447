// Stand-in for the platform's filter of tree grid rows: true keeps a row, false drops it, null leaves it to its children.
namespace JetBrains.UI.TreeGrid
{
  public interface IItemFilter
  {
    bool? Filter(object item);
  }
}
