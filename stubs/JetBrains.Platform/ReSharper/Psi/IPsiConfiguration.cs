// Stand-in for the platform's configuration of the code model.
namespace JetBrains.ReSharper.Psi
{
  public interface IPsiConfiguration
  {
  }
}
