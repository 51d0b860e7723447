using ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace JetBrains.Standalone.TextControl.Services.Collapse
{
  /// <summary>
  /// Language service that gives each editor view the tagger of collapsed regions
  /// (<see cref="ActiproCollapsedRegionTag"/>), registered under the given key.
  /// </summary>
  public class ActiproCollapsedRegionTaggerProvider
  {
    public ActiproCollapsedRegionTaggerProvider(object key)
    {
      Key = key;
    }

    public object Key { get; private set; }

    /// <summary>
    /// The editor's document keeps this provider under its key, so that the views of the editor find their tagger.
    /// </summary>
    public void AttachSyntaxEditor(SyntaxEditor syntaxEditor)
    {
      syntaxEditor.Document.Properties[Key] = this;
    }
  }
}
