// Stand-in for the platform's event.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IEvent : ITypeMember
  {
    [CanBeNull] IMethod Adder { get; }

    [CanBeNull] IMethod Remover { get; }

    [CanBeNull] IMethod Raiser { get; }
  }
}
