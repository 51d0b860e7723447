/*
 * Marks a class that implements IAssemblyPropertyPage as a solution component and gives it an ID,
 * a caption, a sort key and an optional parent ID. Page descriptors read these values by
 * reflection to name the pages and put them in order.
 */
using System;
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.AssemblyProperties
{
  [MeansImplicitUse]
  [BaseTypeRequired(typeof (IAssemblyPropertyPage))]
  [AttributeUsage(AttributeTargets.Class)]
  public class AssemblyPropertyPageAttribute : SolutionComponentAttribute
  {
    private readonly string myCaption;
    private readonly string myID;
    private readonly double mySortingKey;

    /// <summary>
    /// A null id or caption is rejected here, so every page has an identity. The sortingKey is not
    /// checked; it is only compared as a number, so keys 1, 2 and 1000 sort in that order.
    /// </summary>
    public AssemblyPropertyPageAttribute([NotNull] string id, double sortingKey, [NotNull] string caption)
    {
      if (id == null)
        throw new ArgumentNullException("id");
      if (caption == null)
        throw new ArgumentNullException("caption");
      this.myID = id;
      this.mySortingKey = sortingKey;
      this.myCaption = caption;
    }

    /// <summary>
    /// Pages such as the file header and optional header pages set this to another page's ID
    /// constant. On pages that don't set it, it stays null.
    /// </summary>
    public string ParentId { get; set; }

    public string ID
    {
      get { return this.myID; }
    }

    public string Caption
    {
      get { return this.myCaption; }
    }

    public double SortingKey
    {
      get { return this.mySortingKey; }
    }

    public string Icon { get; set; }
  }
}
