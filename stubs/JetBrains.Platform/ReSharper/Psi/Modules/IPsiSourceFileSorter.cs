// Stand-in for the platform's order of the source files of a module.
namespace JetBrains.ReSharper.Psi.Modules
{
  public interface IPsiSourceFileSorter
  {
  }
}
