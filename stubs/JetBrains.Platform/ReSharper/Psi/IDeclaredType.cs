// Stand-in for the platform's type as used in a signature: the type element it stands for, when that is known.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IDeclaredType
  {
    [CanBeNull] ITypeElement GetTypeElement();
  }
}
