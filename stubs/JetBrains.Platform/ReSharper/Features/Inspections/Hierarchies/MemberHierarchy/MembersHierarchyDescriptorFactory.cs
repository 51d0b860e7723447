// Stand-in for the platform's factory of members hierarchy views: a controller and a descriptor for a member; external elements
// are left out when the view asks it and the solution's type hierarchy options allow it.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Browsing.TypeHierarchy.Components;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy
{
  public abstract class MembersHierarchyDescriptorFactory
  {
    [NotNull]
    protected abstract HierarchyDescriptorBase CreateDescriptor(MembersHierarchyController controller, DeclaredElementEnvoy<ITypeMember> declaredElementEnvoy,
      TypeHierarchyViewStyle viewStyle, bool filterExternalElements, ISolution solution);

    [NotNull]
    public HierarchyDescriptorBase Create([NotNull] ITypeMember member, TypeHierarchyViewStyle viewStyle, bool excludeExternalElements)
      => CreateDescriptor(new MembersHierarchyController(), new DeclaredElementEnvoy<ITypeMember>(member), viewStyle,
        DefaultTypeHierarchyOptions.ExcludeExternalElements(member.GetSolution(), excludeExternalElements), member.GetSolution());
  }
}
