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
  }
}
