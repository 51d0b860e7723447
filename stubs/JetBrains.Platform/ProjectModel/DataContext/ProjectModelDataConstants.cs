// Stand-in for the platform's data constants of the project model, by their other name.
using JetBrains.Application.DataContext;

namespace JetBrains.ProjectModel.DataContext
{
  public static class ProjectModelDataConstants
  {
    public static readonly DataConstant<ISolution> SOLUTION = DataConstants.SOLUTION;

    public static readonly DataConstant<IProjectModelElement> PROJECT_MODEL_ELEMENT = new DataConstant<IProjectModelElement>("PROJECT_MODEL_ELEMENT");
  }
}
