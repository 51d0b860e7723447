// Stand-in for the platform's data rules of code elements: a context whose declared elements are one element holds it as its
// declared element, and as its type or type member when it is one; a text control that shows a file of decompiled types gives
// the element declared at its caret.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.TextControl.DataContext;

namespace JetBrains.ReSharper.Psi.Services
{
  [ShellComponent]
  public class PsiDataRules
  {
    public PsiDataRules([NotNull] Lifetime lifetime, [NotNull] DataContexts dataContexts)
    {
      dataContexts.RegisterTheOneElementRule(lifetime, "DeclaredElement", Psi.DataContext.DataConstants.DECLARED_ELEMENT, DataConstants.DECLARED_ELEMENTS);
      dataContexts.RegisterDataRule(lifetime, "TypeOrTypeMember", DataConstants.TYPE_OR_TYPE_MEMBER,
        context => context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT) as ITypeMember);
      dataContexts.RegisterDataRule(lifetime, "DeclaredElementAtCaret", DataConstants.DECLARED_ELEMENTS, context =>
      {
        var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL);
        var file = context.GetData(ProjectModel.DataContext.DataConstants.PROJECT_MODEL_ELEMENTS)?.OfType<IProjectFile>().FirstOrDefault();
        var solution = context.GetData(ProjectModel.DataContext.DataConstants.SOLUTION);
        var element = textControl == null || file == null || solution == null ? null
          : solution.GetComponent<MetadataViewerNavigationProvider>().GetDeclaredElement(file.Location, textControl.Caret.PositionValue.Offset);
        return element == null ? null : new IDeclaredElement[] { element };
      });
    }
  }
}
