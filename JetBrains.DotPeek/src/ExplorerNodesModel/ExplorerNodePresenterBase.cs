/*
 * Base for presenters that decide which explorer nodes they draw and fill in how those nodes look.
 * It also provides a helper that formats an assembly's name with its version.
 */
using System;
using JetBrains.CommonControls;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.Metadata.Utils;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
  public abstract class ExplorerNodePresenterBase : IExplorerNodePresenter
  {
    public abstract bool IsApplicable(IExplorerNode node);

    public abstract void Present(IExplorerNode node, IPresentableItem item, TreeModelNode structureElement, PresentationState state);

    protected string PresentNameAndVersion(AssemblyNameInfo assemblyName)
    {
      if (assemblyName.Version != null && assemblyName.Version != new Version("0.0.0.0"))
        return string.Format("{0}, Version={1}", assemblyName.Name, assemblyName.Version);

      return assemblyName.Name;
    }


  }
}
