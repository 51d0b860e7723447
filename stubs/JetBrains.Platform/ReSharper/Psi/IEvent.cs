// Stand-in for the platform's event.
namespace JetBrains.ReSharper.Psi
{
  public interface IEvent : ITypeMember
  {
  }
}
