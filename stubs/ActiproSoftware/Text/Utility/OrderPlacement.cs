// Stand-in for Actipro's placement of an item before or after another.
namespace ActiproSoftware.Text.Utility
{
  public enum OrderPlacement
  {
    Before,
    After
  }
}
