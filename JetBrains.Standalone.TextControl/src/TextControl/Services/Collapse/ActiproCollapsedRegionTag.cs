/*
 * Describes one collapsed region and produces the Actipro tag ranges for it: a spacer tag that
 * carries the real text and the size builder, and the region tag itself.
 */
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Tagging;

namespace JetBrains.Standalone.TextControl.TextControl.Services.Collapse
{
  public class ActiproCollapsedRegionTag : ICollapsedRegionTag
  {
    private readonly object myKey;
    private readonly string myRealText;
    private readonly ISyntaxEditorTextSizeBuilder myBuilder;

    public ActiproCollapsedRegionTag(IToken key, string realText, ISyntaxEditorTextSizeBuilder builder)
    {
      myRealText = realText;
      myBuilder = builder;
      // Without a token, the tag's own instance serves as the key.
      myKey = key ?? (object) this;
    }

    public TagSnapshotRange<IIntraTextSpacerTag> ToIntraTextSpacerTagRange(ActiproSoftware.Text.TextSnapshotRange snapshotRange)
    {
      // Each call creates a new spacer tag that shares this key.
      return new TagSnapshotRange<IIntraTextSpacerTag>(snapshotRange, new ActiproIntraTextSpacerWithTextTag(myKey, myBuilder, myRealText));
    }

    public TagSnapshotRange<ICollapsedRegionTag> ToCollapsedRegionTagRange(ActiproSoftware.Text.TextSnapshotRange snapshotRange)
    {
      return new TagSnapshotRange<ICollapsedRegionTag>(snapshotRange, this);
    }
  }
}
