// Stand-in for Actipro's classification type: a key that highlighting styles are registered under.
namespace ActiproSoftware.Text
{
  public interface IClassificationType
  {
    string Key { get; }
  }
}
