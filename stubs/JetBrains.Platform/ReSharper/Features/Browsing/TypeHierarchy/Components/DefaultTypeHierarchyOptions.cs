// Stand-in for the platform's options of type hierarchy views, which a solution component of the program may replace.
namespace JetBrains.ReSharper.Features.Browsing.TypeHierarchy.Components
{
  public class DefaultTypeHierarchyOptions
  {
    /// <summary>Whether a view may leave out the elements outside the solution's own code.</summary>
    public virtual bool AllowExcludingExternalElements() => true;
  }
}
