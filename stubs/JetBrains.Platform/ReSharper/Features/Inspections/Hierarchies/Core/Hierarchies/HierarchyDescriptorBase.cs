// Stand-in for the platform's descriptor of a hierarchy view: the tree of an element's bases and what derives from it, read
// on demand through a controller; each level's occurrences pass the descriptor's filter. It lives while the solution does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.TreeModels;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies
{
  public abstract class HierarchyDescriptorBase
  {
    protected readonly Lifetime myLifetime;
    protected readonly ISolution mySolution;
    private readonly IHierarchyController<IDeclaredElementEnvoy> myController;
    private readonly TypeHierarchyViewStyle myViewStyle;
    private readonly bool myFilterExternalElements;
    private readonly Func<ICollection<IOccurrence>, ICollection<IOccurrence>> myOccurrencesFilter;
    private List<IDeclaredElementEnvoy> myChain = new List<IDeclaredElementEnvoy>();

    protected HierarchyDescriptorBase([NotNull] IHierarchyController<IDeclaredElementEnvoy> controller, [NotNull] IDeclaredElementEnvoy target,
      TypeHierarchyViewStyle viewStyle, bool filterExternalElements, [NotNull] ISolution solution,
      [NotNull] Func<ICollection<IOccurrence>, ICollection<IOccurrence>> occurrencesFilter)
    {
      myLifetime = Lifetimes.Define(solution.GetLifetime(), GetType().Name).Lifetime;
      mySolution = solution;
      myController = controller;
      Target = target;
      myViewStyle = viewStyle;
      myFilterExternalElements = filterExternalElements;
      myOccurrencesFilter = occurrencesFilter;
      Model = new HierarchyModel(this);
    }

    [NotNull] public ISolution Solution => mySolution;

    [NotNull] public IDeclaredElementEnvoy Target { get; }

    /// <summary>The tree the view shows; a node's value is the occurrence of its element.</summary>
    [NotNull] public TreeModel Model { get; }

    /// <summary>Reads the tree anew.</summary>
    public virtual void RefreshStructure() => Model.Refresh();

    private IEnumerable GetChildren([CanBeNull] TreeModelNode node)
    {
      if (node == null)
      {
        myChain = new List<IDeclaredElementEnvoy> { Target };
        if (myViewStyle == TypeHierarchyViewStyle.Hierarchy)
          for (IDeclaredElementEnvoy above; (above = myController.GetSuperElements(myChain[0]).FirstOrDefault(IsNoInterface)) != null;)
            myChain.Insert(0, above);
        return new[] { Occurrence(myChain[0]) };
      }
      var element = ((IOccurrence) node.DataValue as DeclaredElementOccurrence)?.GetDeclaredElement();
      if (element == null) return new object[0];
      var envoy = new DeclaredElementEnvoy<IDeclaredElement>(element);
      var index = myChain.IndexOf(envoy);
      var children = myViewStyle == TypeHierarchyViewStyle.Supertypes ? myController.GetSuperElements(envoy)
        : index >= 0 && index < myChain.Count - 1 ? new[] { myChain[index + 1] }
        : myController.GetSubElements(envoy);
      return myOccurrencesFilter(children.Where(e => !myFilterExternalElements || !myController.IsExternal(e)).Select(Occurrence).ToList());
    }

    private static bool IsNoInterface(IDeclaredElementEnvoy envoy)
    {
      var element = envoy.GetValidDeclaredElement();
      return !(element is IInterface) && !((element as IClrDeclaredElement)?.GetContainingType() is IInterface);
    }

    private static IOccurrence Occurrence(IDeclaredElementEnvoy envoy) => new DeclaredElementOccurrence(envoy.GetValidDeclaredElement());

    private class HierarchyModel : TreeDemandModel
    {
      private readonly HierarchyDescriptorBase myDescriptor;
      public HierarchyModel(HierarchyDescriptorBase descriptor) { myDescriptor = descriptor; }
      protected override bool HasChildren(TreeModelNode modelNode) => true;
      protected override IEnumerable GetChildren(TreeModelNode modelNode) => myDescriptor.GetChildren(modelNode);
    }
  }
}
