// Stand-in for the platform's description of a product's evaluation (trial) terms; the stand-in offers none.
namespace JetBrains.Application.License2
{
  public interface ISupportsEvaluation
  {
  }
}
