// Stand-in for the platform's factory of type hierarchy views: a controller and a descriptor for a type; external elements
// are left out when the view asks it and the solution's type hierarchy options allow it.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Browsing.TypeHierarchy.Components;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.TypeHierarchy
{
  public abstract class TypeHierarchyDescriptorFactory
  {
    [NotNull] protected abstract TypeHierarchyController CreateController();

    [NotNull]
    protected abstract TypeHierarchyDescriptor CreateDescriptor(TypeHierarchyController controller, DeclaredElementEnvoy<ITypeElement> targetEnvoy,
      TypeHierarchyViewStyle typeHierarchyViewStyle, bool filterExternalElement, ISolution solution);

    [NotNull]
    public TypeHierarchyDescriptor Create([NotNull] ITypeElement type, TypeHierarchyViewStyle viewStyle, bool excludeExternalElements)
    {
      var solution = type.GetSolution();
      return CreateDescriptor(CreateController(), new DeclaredElementEnvoy<ITypeElement>(type), viewStyle,
        DefaultTypeHierarchyOptions.ExcludeExternalElements(solution, excludeExternalElements), solution);
    }
  }
}
