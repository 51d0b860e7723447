// Stand-in for the platform's data rules of code elements: a context whose declared elements are one element holds it as its
// declared element.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Psi.Services
{
  [ShellComponent]
  public class PsiDataRules
  {
    public PsiDataRules([NotNull] Lifetime lifetime, [NotNull] DataContexts dataContexts)
    {
      dataContexts.RegisterDataRule(lifetime, "DeclaredElement", DataConstants.DECLARED_ELEMENT, context =>
      {
        var elements = context.GetData(DataConstants.DECLARED_ELEMENTS);
        return elements != null && elements.Count == 1 ? elements.Single() : null;
      });
    }
  }
}
