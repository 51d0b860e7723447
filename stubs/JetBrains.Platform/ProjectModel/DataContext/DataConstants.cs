// Stand-in for the platform's data constants of the project model.
using JetBrains.Application.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ProjectModel.DataContext
{
  public static class DataConstants
  {
    public static readonly DataConstant<ISolution> SOLUTION = new DataConstant<ISolution>("SOLUTION");

    public static readonly DataConstant<IProjectModelElement[]> PROJECT_MODEL_ELEMENTS = new DataConstant<IProjectModelElement[]>("PROJECT_MODEL_ELEMENTS");

    /// <summary>The references between assemblies that are selected.</summary>
    public static readonly DataConstant<IAssemblyToAssemblyReference[]> AssemblyToAssemblyReferences = new DataConstant<IAssemblyToAssemblyReference[]>("AssemblyToAssemblyReferences");
  }
}
