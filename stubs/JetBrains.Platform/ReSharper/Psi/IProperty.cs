// Stand-in for the platform's property.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IProperty : ITypeMember
  {
    [CanBeNull] IMethod Getter { get; }

    [CanBeNull] IMethod Setter { get; }
  }
}
