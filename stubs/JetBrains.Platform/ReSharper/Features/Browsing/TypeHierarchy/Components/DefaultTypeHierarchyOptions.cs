// Stand-in for the platform's options of type hierarchy views, which a solution component of the program may replace.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Features.Browsing.TypeHierarchy.Components
{
  public class DefaultTypeHierarchyOptions
  {
    /// <summary>Whether a view may leave out the elements outside the solution's own code.</summary>
    public virtual bool AllowExcludingExternalElements() => true;

    /// <summary>Whether a view that asks to leave out external elements does, as the solution's options allow it.</summary>
    internal static bool ExcludeExternalElements([NotNull] ISolution solution, bool asked)
      => asked && (solution.TryGetComponent<DefaultTypeHierarchyOptions>() ?? new DefaultTypeHierarchyOptions()).AllowExcludingExternalElements();
  }
}
