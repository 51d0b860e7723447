// Stand-in for the platform's helper that tells which actions the program offers: those its root groups hold.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.ReSharper.Feature.Services.Util
{
  public abstract class PsiActionDependenceHelper
  {
    [NotNull] protected readonly IActionManager myActionManager;

    protected PsiActionDependenceHelper([NotNull] IActionManager actionManager, [NotNull] ProductConfigurations configuration)
    {
      myActionManager = actionManager;
    }

    [NotNull, ItemNotNull] protected abstract IEnumerable<IActionDefWithId> GetRootDefs();

    /// <summary>The items of the root groups and of the groups within them, each once, in menu order.</summary>
    [NotNull, ItemNotNull]
    public IEnumerable<IActionDefWithId> GetAvailableActions()
    {
      var seen = new HashSet<IActionDefWithId>();
      var stack = new Stack<IActionDefWithId>(GetRootDefs().Reverse());
      while (stack.Count > 0)
      {
        var def = stack.Pop();
        if (!seen.Add(def)) continue;
        yield return def;
        if (def is ActionDef group)
          for (var i = group.Children.Count - 1; i >= 0; i--)
            stack.Push(group.Children[i]);
      }
    }
  }
}
