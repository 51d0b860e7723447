// Stand-in for the platform's choice of what a hierarchy view shows of an element.
namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies
{
  public enum TypeHierarchyViewStyle
  {
    /// <summary>The chain of base classes down to the element, and below it what derives from it.</summary>
    Hierarchy,
    /// <summary>The element and, below it, its bases.</summary>
    Supertypes,
    /// <summary>The element and, below it, what derives from it.</summary>
    Subtypes
  }
}
