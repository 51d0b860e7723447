// Stand-in for the platform's sink of the highlightings a daemon process finds.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public interface IHighlightingConsumer
  {
    void AddHighlighting(IHighlighting highlighting);
  }
}
