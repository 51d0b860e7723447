// Stand-in for the platform's node of an item of an exported project: its file and the project file's element that names it.
using System.Xml;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes
{
  public abstract class ProjectFileItemNode : IProjFileAccessorNode
  {
    public abstract FileSystemPath Path { get; }

    public abstract XmlElement ItemElement { get; }

    public abstract IProjFile Project { get; }
  }
}
