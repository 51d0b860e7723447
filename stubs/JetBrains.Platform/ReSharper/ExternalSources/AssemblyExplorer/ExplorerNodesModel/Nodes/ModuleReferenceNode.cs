// Stand-in for the platform's node of a module that an assembly references.
using JetBrains.Metadata.Access;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes
{
  public abstract class ModuleReferenceNode
  {
    public abstract string ModuleName { get; }

    public abstract MetadataToken ModuleReferenceToken { get; }
  }
}
