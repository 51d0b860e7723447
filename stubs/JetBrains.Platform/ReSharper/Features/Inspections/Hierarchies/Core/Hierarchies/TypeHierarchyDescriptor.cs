// Stand-in for the platform's descriptor of a type hierarchy view: the hierarchy's tree and the panel of the type's members.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies
{
  public class TypeHierarchyDescriptor : HierarchyDescriptorBase
  {
    private TypeHierarchyMembersPanelDescriptor myMembersPanel;

    public TypeHierarchyDescriptor([NotNull] IHierarchyController<IDeclaredElementEnvoy> controller, [NotNull] IDeclaredElementEnvoy target,
      TypeHierarchyViewStyle viewStyle, bool filterExternalElements, [NotNull] ISolution solution,
      [NotNull] Func<ICollection<IOccurrence>, ICollection<IOccurrence>> occurrencesFilter)
      : base(controller, target, viewStyle, filterExternalElements, solution, occurrencesFilter)
    {
    }

    /// <summary>Made when the view first shows it.</summary>
    [NotNull] public TypeHierarchyMembersPanelDescriptor MembersPanel => myMembersPanel ?? (myMembersPanel = CreateTypeHierarchyMembersPanelDescriptor());

    [NotNull]
    protected virtual TypeHierarchyMembersPanelDescriptor CreateTypeHierarchyMembersPanelDescriptor()
      => new TypeHierarchyMembersPanelDescriptor(this, Solution, member => true);
  }
}
