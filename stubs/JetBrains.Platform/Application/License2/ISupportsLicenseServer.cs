// Stand-in for the platform's description of a product's licences handed out by a licence server; the stand-in offers none.
namespace JetBrains.Application.License2
{
  public interface ISupportsLicenseServer
  {
  }
}
