// Stand-in for the platform's method-like member.
namespace JetBrains.ReSharper.Psi
{
  public interface IFunction : ITypeMember
  {
  }
}
