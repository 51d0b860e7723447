// Stand-in for the platform's highlighting: what a daemon process reports on a range of a document.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public interface IHighlighting
  {
  }
}
