// Stand-in for the platform's controller of a members hierarchy: the members a member directly overrides or implements, and those
// that override or implement it in the inheritors of its type, as the decompiler's type system relates them.
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy
{
  public class MembersHierarchyController : IHierarchyController<IDeclaredElementEnvoy>
  {
    private readonly TypeHierarchyController myTypes = new TypeHierarchyController();

    /// <summary>The members it overrides or implements directly: those of its base members that no other of them overrides or implements.</summary>
    public IEnumerable<IDeclaredElementEnvoy> GetSuperElements(IDeclaredElementEnvoy element)
    {
      if (!(element.GetValidDeclaredElement() is MetadataTypeMember member && member.Entity is IMember entity))
        return new IDeclaredElementEnvoy[0];
      var bases = InheritanceHelper.GetBaseMembers(entity, true).Select(m => m.MemberDefinition).Distinct().ToList();
      return bases.Where(b => !bases.Any(other => InheritanceHelper.GetBaseMembers(other, true).Any(m => m.MemberDefinition.Equals(b))))
        .Select(m => Envoy(member, m)).ToList();
    }

    public IEnumerable<IDeclaredElementEnvoy> GetSubElements(IDeclaredElementEnvoy element)
    {
      if (!(element.GetValidDeclaredElement() is MetadataTypeMember member && member.Entity is IMember && member.GetContainingType() != null))
        return new IDeclaredElementEnvoy[0];
      return myTypes.GetSubElements(new DeclaredElementEnvoy<ITypeElement>(member.GetContainingType()))
        .Select(t => member.GetOverrideIn((MetadataTypeElement) t.GetValidDeclaredElement()))
        .Where(m => m != null).Select(m => (IDeclaredElementEnvoy) new DeclaredElementEnvoy<ITypeMember>(m)).ToList();
    }

    /// <summary>A member of a type outside the solution's own code is external.</summary>
    public bool IsExternal(IDeclaredElementEnvoy element)
      => element.GetValidDeclaredElement() is ITypeMember member && member.GetContainingType() is ITypeElement type
         && myTypes.IsExternal(new DeclaredElementEnvoy<ITypeElement>(type));

    /// <summary>A base member of another assembly is taken in that assembly's module where the solution holds it, as navigation needs it.</summary>
    private static IDeclaredElementEnvoy Envoy(MetadataTypeMember of, IMember member)
      => new DeclaredElementEnvoy<ITypeMember>(((AssemblyPsiModule) of.Module).WrapInOwnModule(member));
  }
}
