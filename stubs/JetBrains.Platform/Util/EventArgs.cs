// Stand-in for the platform's event arguments that carry one value.
namespace JetBrains.Util
{
  public class EventArgs<T> : System.EventArgs
  {
    public EventArgs(T value) { Value = value; }

    public T Value { get; }
  }
}
