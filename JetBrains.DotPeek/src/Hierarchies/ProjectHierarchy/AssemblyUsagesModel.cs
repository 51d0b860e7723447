/*
 * Builds a tree of assembly usages, with the envoy passed in as the single root. The children of
 * an assembly node are all assemblies in the collection that have a reference resolving to that
 * assembly. Children are computed again on each request by scanning every assembly's references.
 */
using System.Linq;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.Model2.References;
using JetBrains.TreeModels;
using JetBrains.Util;
using JetBrains.Metadata.Reader.API;
using System.Collections;
using System.Collections.Generic;
using JetBrains.ReSharper.Features.Browsing.ProjectHierarchy;

namespace JetBrains.DotPeek.Hierarchies.ProjectHierarchy
{
  public class AssemblyUsagesModel : ProjectHierarchyModelBase
  {
    readonly IAssemblyCollection myAssemblyCollection;

    public AssemblyUsagesModel(ProjectModelElementEnvoy projectModelElementEnvoy, IAssemblyCollection assemblyCollection)
      : base(projectModelElementEnvoy)
    {
      myAssemblyCollection = assemblyCollection;
    }

    protected override IEnumerable GetChildren(TreeModelNode modelNode)
    {
      // A null node means the root level is requested. Any other node's DataValue is cast to an
      // envoy, so every node in this model must hold one.
      if (modelNode == null)
        return new[] {ProjectModelElementEnvoy};
      var envoy = (ProjectModelElementEnvoy) modelNode.DataValue;

      var assembly = envoy.GetValidProjectElement() as IAssembly;
      // An element that is no longer valid, or is not an assembly, gets no children.
      if (assembly == null)
        return EmptyList<ProjectModelElementEnvoy>.InstanceList;

      var assemblies = myAssemblyCollection.GetAllAssemblies();
      return assemblies
        .Where(usageAssembly => usageAssembly.GetAssemblyReferences(UniversalModuleReferenceContext.Instance).Any(reference => Equals(reference.GetModuleToAssemblyResolveResult(), assembly)))
        .Select(module => new ProjectModelElementEnvoy(module))
        .ToList();
    }
  }
}
