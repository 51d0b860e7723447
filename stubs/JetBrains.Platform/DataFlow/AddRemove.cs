// Stand-in for the platform's kind of a collection change.
namespace JetBrains.DataFlow
{
  public enum AddRemove
  {
    Add,
    Remove
  }
}
