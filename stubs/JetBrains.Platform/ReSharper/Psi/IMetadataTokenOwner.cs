// Stand-in for the platform's compiled element that knows its metadata token.
namespace JetBrains.ReSharper.Psi
{
  public interface IMetadataTokenOwner
  {
    uint Token { get; }
  }
}
