// Stand-in for the platform's description of a product's licences bought by a user; the stand-in offers none.
namespace JetBrains.Application.License2
{
  public interface ISupportsUserLicense
  {
  }
}
