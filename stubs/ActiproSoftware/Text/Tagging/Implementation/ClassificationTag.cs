// Stand-in for Actipro's classification tag.
namespace ActiproSoftware.Text.Tagging.Implementation
{
  /// <summary>
  /// Holds only its classification type.
  /// </summary>
  public class ClassificationTag : IClassificationTag
  {
    public ClassificationTag(IClassificationType classificationType) { ClassificationType = classificationType; }

    public IClassificationType ClassificationType { get; }
  }
}
