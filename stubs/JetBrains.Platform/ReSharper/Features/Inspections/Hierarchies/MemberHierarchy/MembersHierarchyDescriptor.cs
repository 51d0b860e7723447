// Stand-in for the platform's descriptor of a members hierarchy view.
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy
{
  /// <summary>
  /// Passes a member's envoy, view style, external-element flag, solution and occurrence filter
  /// unchanged to the hierarchy descriptor base.
  /// </summary>
  public class MembersHierarchyDescriptor : HierarchyDescriptorBase
  {
    public MembersHierarchyDescriptor([NotNull] MembersHierarchyController controller, [NotNull] DeclaredElementEnvoy<ITypeMember> declaredElementEnvoy,
      TypeHierarchyViewStyle viewStyle, bool filterExternalElements, [NotNull] ISolution solution,
      [NotNull] Func<ICollection<IOccurrence>, ICollection<IOccurrence>> occurrencesFilter)
      : base(controller, declaredElementEnvoy, viewStyle, filterExternalElements, solution, occurrencesFilter)
    {
    }
  }
}
