// Stand-in for Actipro's tag that classifies a range of text (for its colours).
namespace ActiproSoftware.Text.Tagging
{
  public interface IClassificationTag : ITag
  {
    IClassificationType ClassificationType { get; }
  }
}
