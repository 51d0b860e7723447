// Stand-in for the platform's node of a folder of an exported project.
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes
{
  public abstract class ProjFileFolderNode : IProjFileAccessorNode
  {
    public abstract FileSystemPath Path { get; }

    public abstract IProjFile Project { get; }
  }
}
