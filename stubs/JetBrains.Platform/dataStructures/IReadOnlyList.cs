// Stand-in for the platform's read-only list.
namespace JetBrains.dataStructures
{
  public interface IReadOnlyList<out T> : System.Collections.Generic.IReadOnlyList<T>
  {
  }
}
