// Stand-in for the platform's "Derived Symbols" action, an item of the program's menus: the first of the shell's inheritors
// context searches that applies to the context searches.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindHierarchy
{
  [Action("Derived Symbols")]
  public class GotoInheritorsAction : ContextSearchActionBase<InheritorsContextSearch>
  {
    public GotoInheritorsAction([NotNull] IEnumerable<InheritorsContextSearch> searches) : base(searches) { }
  }
}
