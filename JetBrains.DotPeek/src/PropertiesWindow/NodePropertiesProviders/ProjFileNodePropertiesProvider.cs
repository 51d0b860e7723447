/*
 * Supplies properties-window data for project-file nodes in the explorer. It extends the accessor
 * grid data from ProjFileAccessorNodePropertiesProvider with the project's assembly name, default
 * namespace, target framework and output type. The type test in IsApplicable matches the cast in
 * GetProperties.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class ProjFileNodePropertiesProvider : ProjFileAccessorNodePropertiesProvider
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is IProjFileNode;
    }

    public override object GetProperties(IExplorerNode explorerNode)
    {
      var projFileNode = explorerNode as IProjFileNode;
      return projFileNode == null ? null : new ProjFileGridData(projFileNode);
    }

    protected class ProjFileGridData : ProjFileAccessorGridData
    {
      [Category("Project"), ReadOnly(true)]
      public string AssemblyName { get; private set; }

      [Category("Project"), ReadOnly(true)]
      public string DefaultNamespace { get; private set; }

      [Category("Project"), ReadOnly(true)]
      public string TargetFramework { get; private set; }

      [Category("Project"), ReadOnly(true)]
      public string OutputType { get; private set; }

      public ProjFileGridData(IProjFileNode projFileNode) : base(projFileNode)
      {
        // Every field starts as a dash, so when the node has no project the early return still
        // leaves readable values. GetHashCode also never meets a null here.
        AssemblyName = "-";
        DefaultNamespace = "-";
        TargetFramework = "-";
        OutputType = "-";

        var projFile = projFileNode.Project;
        if (projFile == null)
          return;

        AssemblyName = projFile.GetAssemblyName() ?? "-";
        DefaultNamespace = projFile.DefaultNamespace ?? "-";
        // The version and profile are separated by a space, so an empty profile leaves a trailing
        // space after the version.
        TargetFramework = string.Format(".Net Framework {0} {1}", projFile.GetTargetFrameworkVersion(), projFile.GetTargetFrameworkProfile());
        string outputType;
        // Only "Exe", "WinExe" and "WinMD" get their own labels. Any other output type, including
        // null, is shown as "Class Library".
        switch (projFile.GetOutputType())
        {
          case "Exe":
            outputType = "Console Application";
            break;
          case "WinExe":
            outputType = "Windows Application";
            break;
          case "WinMD":
            outputType = "WinMD";
            break;
          default:
            outputType = "Class Library";
            break;
        }
        OutputType = outputType;
      }

      public override int GetHashCode()
      {
        return base.GetHashCode()  ^ AssemblyName.GetHashCode() ^ DefaultNamespace.GetHashCode() ^ TargetFramework.GetHashCode() ^ OutputType.GetHashCode();
      }
    }
  }
}
