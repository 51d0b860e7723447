// Stand-in for the platform's mark of a component that takes the place of another one.
namespace JetBrains.Application.Components
{
  public interface IHideImplementation<THidden>
  {
  }
}
