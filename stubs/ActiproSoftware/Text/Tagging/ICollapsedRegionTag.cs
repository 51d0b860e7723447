// Stand-in for Actipro's tag of a collapsed outlining region.
namespace ActiproSoftware.Text.Tagging
{
  public interface ICollapsedRegionTag : ITag
  {
    TagSnapshotRange<IIntraTextSpacerTag> ToIntraTextSpacerTagRange(TextSnapshotRange snapshotRange);
  }
}
