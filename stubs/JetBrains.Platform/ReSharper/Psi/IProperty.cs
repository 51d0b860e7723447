// Stand-in for the platform's property.
namespace JetBrains.ReSharper.Psi
{
  public interface IProperty : ITypeMember
  {
  }
}
