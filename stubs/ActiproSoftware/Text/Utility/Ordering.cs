// Stand-in for Actipro's ordering of an item relative to the item of a key.
namespace ActiproSoftware.Text.Utility
{
  public class Ordering
  {
    public Ordering(string key, OrderPlacement placement)
    {
      Key = key;
      Placement = placement;
    }

    public string Key { get; }
    public OrderPlacement Placement { get; }
  }
}
