// Stand-in for the platform's node of a file of a project exported from an assembly.
namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes
{
  public interface IProjFileAccessorNode
  {
  }
}
