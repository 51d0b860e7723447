// Stand-in for the platform's envoy: a handle to a declared element that gives it back while it is valid.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IDeclaredElementEnvoy
  {
    [CanBeNull] IDeclaredElement GetValidDeclaredElement();
  }
}
