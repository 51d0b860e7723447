using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace JetBrains.Standalone.TextControl.Services.Collapse
{
  /// <summary>
  /// Collapsed region tag.
  /// http://www.actiprosoftware.com/Support/KB/Document/Article/326 for more info.
  /// http://www.actiprosoftware.com/Support/KB/Document/Article/786
  /// </summary>
  public class ActiproCollapsedRegionTag : ICollapsedRegionTag
  {
    /// <summary>
    /// Tag key.
    /// </summary>
    readonly object myKey;
    
    /// <summary>
    /// Real text value.
    /// </summary>
    readonly string myRealText;

    /// <summary>
    /// Meusre text provider.
    /// </summary>
    readonly ISyntaxEditorTextSizeBuilder myBuilder;


    /// <summary>
    /// Initializes a new instance of the <see cref="ActiproCollapsedRegionTag"/> class.
    /// </summary>
    /// <param name="key">Tag key.</param>
    /// <param name="realText">Tagged text. Null if none.</param>
    /// <param name="builder">For text measurements.</param>
    public ActiproCollapsedRegionTag(IToken key, string realText, ISyntaxEditorTextSizeBuilder builder)
    {
      myRealText = realText;
      myBuilder = builder;

      // With no token key, the tag itself becomes the key, so each such tag is unique for
      // adornment lookup.
      this.myKey = key ?? (object) this;
    }

    /// <summary>
    /// Converts the collapsed region to an adornment tag.
    /// </summary>
    /// <param name="snapshotRange">Source range.</param>
    /// <returns>Admornment tag.</returns>
    public TagSnapshotRange<IIntraTextSpacerTag> ToIntraTextSpacerTagRange(TextSnapshotRange snapshotRange)
    {
      // Creates a new spacer tag on each call, with the same key, measurer and text.
      return new TagSnapshotRange<IIntraTextSpacerTag>(snapshotRange, new ActiproIntraTextSpacerWithTextTag(this.myKey, this.myBuilder, myRealText));
    }

    /// <summary>
    /// Just wraps this class, does not convert.
    /// </summary>
    /// <param name="snapshotRange"> The snapshot range of the tag. </param>
    /// <returns> A new <see cref="T:ActiproSoftware.Windows.Text.Tagging.TagSnapshotRange`1" /> that contains <see cref="T:ActiproSoftware.Windows.Text.Tagging.ICollapsedRegionTag" />. </returns>
    public TagSnapshotRange<ICollapsedRegionTag> ToCollapsedRegionTagRange(TextSnapshotRange snapshotRange)
    {
      return new TagSnapshotRange<ICollapsedRegionTag>(snapshotRange, this);
    }
  }
}
