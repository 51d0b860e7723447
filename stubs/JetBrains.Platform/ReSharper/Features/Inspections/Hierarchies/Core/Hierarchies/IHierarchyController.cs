// Stand-in for the platform's controller of a hierarchy view: what is directly above and below an element.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies
{
  public interface IHierarchyController<T>
  {
    /// <summary>Its bases; a base class comes before interfaces.</summary>
    [NotNull] IEnumerable<T> GetSuperElements([NotNull] T element);

    [NotNull] IEnumerable<T> GetSubElements([NotNull] T element);

    /// <summary>Outside the solution's own code.</summary>
    bool IsExternal([NotNull] T element);
  }
}
