// Stand-in for the platform's news of an item added to or removed from a collection.
namespace JetBrains.DataFlow
{
  public class AddRemoveEventArgs<T>
  {
    public AddRemoveEventArgs(AddRemove action, T value)
    {
      Action = action;
      Value = value;
    }

    public AddRemove Action { get; }
    public T Value { get; }
  }
}
