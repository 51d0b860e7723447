// Stand-in for the platform's "Type Hierarchy" action: an item of the program's menus; for the type in the context it has the
// shell's type hierarchy factory make the view's descriptor, which the hierarchy browser shows.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.TypeHierarchy;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions
{
  [Action("Type Hierarchy")]
  public class BrowseTypeHierarchyAction : IExecutableAction
  {
    private readonly TypeHierarchyDescriptorFactory myFactory;

    public BrowseTypeHierarchyAction([CanBeNull] TypeHierarchyDescriptorFactory factory = null)
    {
      myFactory = factory;
    }

    /// <summary>The view last made.</summary>
    [CanBeNull] public TypeHierarchyDescriptor Descriptor { get; private set; }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => myFactory != null && context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT) is ITypeElement;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
      => Descriptor = myFactory.Create((ITypeElement) context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT), TypeHierarchyViewStyle.Hierarchy, false);
  }
}
