// Stand-in for the platform's description of a product's licences held in an account; the stand-in offers none.
namespace JetBrains.Application.License2
{
  public interface ISupportsJetBrainsAccount
  {
  }
}
