// Stand-in for the platform's data constants of code elements.
using System.Collections.Generic;
using JetBrains.Application.DataContext;

namespace JetBrains.ReSharper.Psi.Services
{
  public static class DataConstants
  {
    public static readonly DataConstant<IDeclaredElement> TYPE_OR_TYPE_MEMBER = new DataConstant<IDeclaredElement>("TYPE_OR_TYPE_MEMBER");
    public static readonly DataConstant<ICollection<IDeclaredElement>> DECLARED_ELEMENTS = new DataConstant<ICollection<IDeclaredElement>>("DECLARED_ELEMENTS");
  }
}
