// Stand-in for the platform's feature parts of a solution: the solution's components of a type.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.Application.Extensibility
{
  [SolutionComponent]
  public class SolutionFeaturePartsContainer
  {
    private readonly ISolution mySolution;

    public SolutionFeaturePartsContainer([NotNull] ISolution solution) { mySolution = solution; }

    [NotNull]
    public IList<T> GetFeatureParts<T>([NotNull] Func<T, bool> filter) where T : class => mySolution.GetComponents<T>().Where(filter).ToList();
  }
}
