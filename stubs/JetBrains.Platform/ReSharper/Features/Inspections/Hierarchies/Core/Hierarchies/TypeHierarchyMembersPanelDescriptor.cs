// Stand-in for the platform's panel of a type hierarchy view that lists the members of the type, those its filter keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies
{
  public class TypeHierarchyMembersPanelDescriptor
  {
    private readonly TypeHierarchyDescriptor myDescriptor;
    private readonly Func<ITypeMember, bool> myFilter;

    public TypeHierarchyMembersPanelDescriptor([NotNull] TypeHierarchyDescriptor descriptor, [NotNull] ISolution solution, [NotNull] Func<ITypeMember, bool> filter)
    {
      myDescriptor = descriptor;
      myFilter = filter;
      UpdateMembers();
    }

    [NotNull] public IList<ITypeMember> Members { get; private set; }

    /// <summary>Reads the members of the hierarchy's type anew.</summary>
    public void UpdateMembers()
      => Members = (myDescriptor.Target.GetValidDeclaredElement() as ITypeElement)?.GetMembers().Where(myFilter).ToList() ?? new List<ITypeMember>();
  }
}
