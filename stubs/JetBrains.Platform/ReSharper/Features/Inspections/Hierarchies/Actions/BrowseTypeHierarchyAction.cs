// Stand-in for the platform's "Type Hierarchy" action: an item of the program's menus; for the type in the context it has the
// shell's type hierarchy factory make the view's descriptor, for a member the shell's members hierarchy factory; the hierarchy
// browser shows its tree where WPF loads.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.MemberHierarchy;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.TypeHierarchy;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions
{
  [Action("Type Hierarchy")]
  public class BrowseTypeHierarchyAction : IExecutableAction
  {
    private readonly TypeHierarchyDescriptorFactory myFactory;
    private readonly MembersHierarchyDescriptorFactory myMembersFactory;

    public BrowseTypeHierarchyAction([CanBeNull] TypeHierarchyDescriptorFactory factory = null, [CanBeNull] MembersHierarchyDescriptorFactory membersFactory = null)
    {
      myFactory = factory;
      myMembersFactory = membersFactory;
    }

    /// <summary>The view last made.</summary>
    [CanBeNull] public HierarchyDescriptorBase Descriptor { get; private set; }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var element = context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT);
      return element is ITypeElement ? myFactory != null : element is ITypeMember && myMembersFactory != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var element = context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT);
      Descriptor = element is ITypeElement type ? myFactory.Create(type, TypeHierarchyViewStyle.Hierarchy, false)
        : myMembersFactory.Create((ITypeMember) element, TypeHierarchyViewStyle.Hierarchy, false);
      HierarchyBrowser.Show(Descriptor.Solution, Descriptor.Model);
    }
  }
}
