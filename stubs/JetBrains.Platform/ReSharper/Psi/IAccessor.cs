// Stand-in for the platform's property or event accessor.
namespace JetBrains.ReSharper.Psi
{
  public interface IAccessor : IMethod
  {
  }
}
