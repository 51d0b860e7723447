/*
 * Builds a tree of assembly references: the root is the model's own envoy, and expanding a node
 * resolves its assembly's references into new envoy nodes.
 */
using System.Collections;
using System.Linq;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Features.Browsing.ProjectHierarchy;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hierarchies.ProjectHierarchy
{
  public class AssemblyReferencesModel : ProjectHierarchyModelBase
  {
    public AssemblyReferencesModel(ProjectModelElementEnvoy projectModelElementEnvoy)
      : base(projectModelElementEnvoy)
    {
    }

    protected override IEnumerable GetChildren(TreeModelNode modelNode)
    {
      if (modelNode == null)
        return new[] {ProjectModelElementEnvoy};

      var value = modelNode.DataValue;
      // The cast holds because GetChildren only ever returns envoys as node values.
      var envoy = (ProjectModelElementEnvoy) (value);
      var assembly = envoy.GetValidProjectElement() as IAssembly;
      // A node whose element is no longer valid, or is not an assembly, gets no children.
      if (assembly == null)
        return EmptyList<ProjectModelElementEnvoy>.InstanceList;

      // References whose resolve result is null are skipped.
      return assembly
        .GetAssemblyReferences(UniversalModuleReferenceContext.Instance)
        .SelectNotNull(reference => reference.GetModuleToAssemblyResolveResult())
        .Select(module => new ProjectModelElementEnvoy(module))
        .ToList();
    }
  }
}
