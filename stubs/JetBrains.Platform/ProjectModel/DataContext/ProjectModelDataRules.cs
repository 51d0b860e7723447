// Stand-in for the platform's data rules of the project model: every data context holds the solution that is open; a text
// control's context holds the file that it shows; a context whose project model elements are one element holds it as its
// project model element.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.ProjectModel.Impl;
using JetBrains.TextControl.DataContext;

namespace JetBrains.ProjectModel.DataContext
{
  [ShellComponent]
  public class ProjectModelDataRules
  {
    public ProjectModelDataRules([NotNull] Lifetime lifetime, [NotNull] DataContexts dataContexts, [NotNull] SolutionManagerImpl solutionManager)
    {
      dataContexts.RegisterDataRule(lifetime, "CurrentSolution", DataConstants.SOLUTION, context => solutionManager.CurrentSolution.Value);
      dataContexts.RegisterDataRule(lifetime, "TextControlProjectFile", DataConstants.PROJECT_MODEL_ELEMENTS, context =>
      {
        var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL);
        var file = textControl == null ? null : context.GetData(DataConstants.SOLUTION)?.GetComponent<DocumentManager>().TryGetProjectFile(textControl.Document);
        return file == null ? null : new IProjectModelElement[] { file };
      });
      dataContexts.RegisterTheOneElementRule(lifetime, "ProjectModelElement", ProjectModelDataConstants.PROJECT_MODEL_ELEMENT, DataConstants.PROJECT_MODEL_ELEMENTS);
    }
  }
}
