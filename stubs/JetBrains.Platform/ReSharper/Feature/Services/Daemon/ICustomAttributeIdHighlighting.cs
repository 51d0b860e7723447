// Stand-in for the platform's highlighting that names its own text attributes by id.
namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public interface ICustomAttributeIdHighlighting : IHighlighting
  {
  }
}
