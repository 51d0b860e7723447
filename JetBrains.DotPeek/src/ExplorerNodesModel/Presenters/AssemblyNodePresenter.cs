/*
 * Draws assembly file nodes in the explorer. The label starts as the file name without its
 * extension. The icon follows how far the assembly resolves: broken when AssemblyInfoCache has no
 * info, plain when there is no assembly file, missing-file when the file is marked missing. Once
 * the assembly is loaded, the plain icon is shown with its name and version.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.src;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class AssemblyNodePresenter : ExplorerNodePresenterBase
  {
    private readonly ProjectModelIcons myProjectModelIcons;
    private readonly AssemblyInfoCache myAssemblyInfoCache;

    public AssemblyNodePresenter(ProjectModelIcons projectModelIcons, AssemblyInfoCache assemblyInfoCache)
    {
      myProjectModelIcons = projectModelIcons;
      myAssemblyInfoCache = assemblyInfoCache;
    }

    public override bool IsApplicable(IExplorerNode node)
    {
      return node is IAssemblyFileNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      var assemblyNode = node as IAssemblyFileNode;
      if (assemblyNode == null)
        return;

      // Images are cleared first, because each branch below adds at most one icon and returns.
      item.Images.Clear();

      item.RichText = assemblyNode.Path.NameWithoutExtension;

      var assemblyInfo = myAssemblyInfoCache.GetAssemblyInfo(assemblyNode.Path.Directory, assemblyNode.Path.Name);

      if (assemblyInfo == null)
      {
        item.Images.Add(DotPeekIcons.AssemblyBroken);
        return;
      }

      var assemblyFile = assemblyNode.GetAssemblyFile();

      if (assemblyFile == null)
      {
        item.Images.Add(DotPeekIcons.Assembly);
        return;
      }

      if (assemblyFile.IsMissing)
      {
        item.Images.Add(myProjectModelIcons.MissingFileIcon);
        return;
      }

      // A null assembly here leaves the file-name label and no icon.
      var assembly = assemblyFile.Assembly;
      if (assembly != null)
      {
        item.Images.Add(DotPeekIcons.Assembly);
        item.RichText = PresentNameAndVersion(assembly.AssemblyName);
      }
    }
  }
}
