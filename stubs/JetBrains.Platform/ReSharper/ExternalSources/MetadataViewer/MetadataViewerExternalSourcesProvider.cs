// Stand-in for the platform's provider of sources shown as metadata (declarations without bodies).
namespace JetBrains.ReSharper.ExternalSources.MetadataViewer
{
  public class MetadataViewerExternalSourcesProvider
  {
  }
}
