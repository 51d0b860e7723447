// Stand-in for the platform's views of a project hierarchy: what references the element, or what it references.
namespace JetBrains.ReSharper.Features.Browsing.ProjectHierarchy
{
  public enum ProjectHierarchyViewStyle
  {
    None,
    Usages,
    References,
  }
}
