/*
 * Solution type hierarchy options that keep every default except one: external elements can never
 * be excluded.
 */
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Browsing.TypeHierarchy.Components;

namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy
{
  [SolutionComponent]
  public class DotPeekTypeHierarchyOptions : DefaultTypeHierarchyOptions
  {
    public override bool AllowExcludingExternalElements()
    {
      return false;
    }
  }
}
