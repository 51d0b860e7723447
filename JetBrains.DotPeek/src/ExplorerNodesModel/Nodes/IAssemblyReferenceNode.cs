using JetBrains.Annotations;
using JetBrains.Metadata.Access;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// A node of an assembly that another one references: the name asked for, the row of the reference, and the reference.
  /// </summary>
  public interface IAssemblyReferenceNode : IExplorerNode
  {
    [NotNull] AssemblyNameInfo TargetAssemblyName { get; }

    MetadataToken AssemblyReferenceToken { get; }

    [CanBeNull] IAssemblyToAssemblyReference Reference { get; }
  }
}
