// Stand-in for the platform's data constant of the declared element in a context.
using JetBrains.Application.DataContext;

namespace JetBrains.ReSharper.Psi.DataContext
{
  public static class DataConstants
  {
    public static readonly DataConstant<IDeclaredElement> DECLARED_ELEMENT = new DataConstant<IDeclaredElement>("DECLARED_ELEMENT");
  }
}
