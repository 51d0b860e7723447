// Stand-in for the platform's comparers of declared elements: equal when they stand for the same entity.
using System.Collections.Generic;

namespace JetBrains.ReSharper.Psi.Impl
{
  public static class DeclaredElementEqualityComparer
  {
    public static readonly IEqualityComparer<IDeclaredElement> ElementComparer = EqualityComparer<IDeclaredElement>.Default;
    public static readonly IEqualityComparer<ITypeElement> TypeElementComparer = EqualityComparer<ITypeElement>.Default;
    public static readonly IEqualityComparer<ITypeMember> MemberComparer = EqualityComparer<ITypeMember>.Default;
  }
}
