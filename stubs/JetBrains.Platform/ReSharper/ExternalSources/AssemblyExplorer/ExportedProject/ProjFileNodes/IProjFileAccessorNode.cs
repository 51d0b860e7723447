// Stand-in for the platform's node of a file of a project exported from an assembly.
using JetBrains.Annotations;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes
{
  public interface IProjFileAccessorNode
  {
    /// <summary>The exported project the node belongs to.</summary>
    [CanBeNull] IProjFile Project { get; }
  }
}
