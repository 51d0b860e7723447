// Stand-in for the platform's field.
namespace JetBrains.ReSharper.Psi
{
  public interface IField : ITypeMember
  {
  }
}
