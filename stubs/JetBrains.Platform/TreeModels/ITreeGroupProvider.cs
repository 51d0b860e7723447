// Stand-in for the platform's key of an item's group in a tree browser.
using JetBrains.Annotations;

namespace JetBrains.TreeModels
{
  public interface ITreeGroupProvider<in T>
  {
    /// <summary>Items with equal keys share a group; null puts the item in none.</summary>
    [CanBeNull] object ExtractGroupObject([NotNull] T item);
  }
}
