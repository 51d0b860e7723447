// Stand-in for Actipro's classification type.
namespace ActiproSoftware.Text.Implementation
{
  public class ClassificationType : IClassificationType
  {
    public ClassificationType(string key) { Key = key; }

    public string Key { get; }
  }
}
