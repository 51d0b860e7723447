/*
 * Wraps one property page with its attribute metadata and its place in a page tree: a parent link
 * fixed at construction and a child list kept sorted by SortingKey. ID, Caption and SortingKey all
 * forward to the AssemblyPropertyPageAttribute read from the page's class, so a descriptor
 * describes its page only through that attribute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.Options;
using JetBrains.Extension;
using JetBrains.Util.Collections;

namespace JetBrains.DotPeek.AssemblyProperties
{
  public class AssemblyPropertyPageDescriptor
  {
    private readonly AssemblyPropertyPageAttribute myAttribute;
    private readonly OrderedCollection<AssemblyPropertyPageDescriptor> myChildren;
    private readonly IAssemblyPropertyPage myPage;
    private readonly AssemblyPropertyPageDescriptor myParent;

    public AssemblyPropertyPageDescriptor([NotNull] IAssemblyPropertyPage page, [CanBeNull] AssemblyPropertyPageDescriptor parent)
    {
      if (page == null)
        throw new ArgumentNullException("page");
      myPage = page;
      myParent = parent;
      // The attribute is looked up on the page's runtime type, so the values below come from the
      // concrete page class rather than the base classes it inherits.
      myAttribute = page.GetType().GetCustomAttributeNoInherit<AssemblyPropertyPageAttribute>();
      // Children are compared by SortingKey, so a child with key 4 sorts after a child with key 3
      // whatever order AddChild was called in.
      myChildren = new OrderedCollection<AssemblyPropertyPageDescriptor>((x, y) => x.myAttribute.SortingKey.CompareTo(y.myAttribute.SortingKey));
    }

    [NotNull]
    public string ID
    {
      get { return myAttribute.ID; }
    }

    [NotNull]
    public string Caption
    {
      get { return myAttribute.Caption; }
    }

    public double SortingKey
    {
      get { return myAttribute.SortingKey; }
    }

    [CanBeNull]
    public Image Icon
    {
      get { return null; }
    }

    public IList<AssemblyPropertyPageDescriptor> Children
    {
      // Returns a new list copy. Callers cannot change the sorted collection through it, and later
      // AddChild calls don't appear in lists already returned.
      get { return myChildren.ToList(); }
    }

    public AssemblyPropertyPageDescriptor Parent
    {
      get { return myParent; }
    }

    [NotNull]
    public IAssemblyPropertyPage Page
    {
      get { return myPage; }
    }

    /// <summary>
    /// Internal, so only code in this assembly can extend the tree. A null child is rejected.
    /// </summary>
    internal void AddChild([NotNull] AssemblyPropertyPageDescriptor child)
    {
      if (child == null)
        throw new ArgumentNullException("child");
      myChildren.Add(child);
    }
  }
}
