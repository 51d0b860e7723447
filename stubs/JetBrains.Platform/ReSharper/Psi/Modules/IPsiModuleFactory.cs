// Stand-in for the platform's factories of code-model modules.
namespace JetBrains.ReSharper.Psi.Modules
{
  public interface IPsiModuleFactory
  {
  }
}
