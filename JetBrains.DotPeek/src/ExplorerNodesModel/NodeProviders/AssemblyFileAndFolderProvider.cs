/*
 * Supplies the children of file system folder nodes in the assembly explorer. The children are the
 * subfolders followed by the assembly files with supported extensions, each group sorted by name
 * without regard to case. CreateFolderContent builds the listing for a folder, and a
 * FileSystemNodesCache keyed by the folder's persistent node and path keeps it. HasChildren and
 * GetChildren both read from that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Progress;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Locators;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  [DotPeekApplicableProvider]
  public class AssemblyFileAndFolderProvider : ExplorerNodesProviderBase
  {
    /// <summary>
    /// The cache is created with CreateFolderContent as the factory for its entries.
    /// </summary>
    private readonly FileSystemNodesCache<FolderContent> myCache = new FileSystemNodesCache<FolderContent>(CreateFolderContent, directories: true);

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is IFileSystemFolderNode;
    }

    public override bool CollectLoadActions(IExplorerNode explorerNode, List<Action<IProgressIndicator>> actions)
    {
      // Returns true without adding any actions; folder content is instead produced on demand
      // through the cache.
      return true;
    }

    private static FolderContent CreateFolderContent(FileSystemPath folder)
    {
      List<FileSystemPath> folders = null;
      List<FileSystemPath> assemblies = null;
      try
      {
        folders = folder.GetChildDirectories().OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
        // Files are sorted and then filtered. Only those whose ExtensionWithDot is in
        // AssemblyFileNode.SupportedExtensionsWithDot are kept.
        assemblies =
          folder.GetChildFiles()
            .OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase)
            .Where(x => AssemblyFileNode.SupportedExtensionsWithDot.Contains(x.ExtensionWithDot)).ToList();
      }
      catch (Exception e)
      {
        // A listing failure is logged and not rethrown. The folders are listed before the files,
        // so if only the file listing fails, the folder still shows its subfolders.
        Logger.LogMessage("Exception while getting folder children. Stack trace: {0}", e.StackTrace);
      }

      // A list left null by the exception path becomes an empty list, so FolderContent holds no
      // null list.
      IList<FileSystemPath> foldersResult = folders ?? EmptyList<FileSystemPath>.InstanceList;
      IList<FileSystemPath> assembliesResult = assemblies ?? EmptyList<FileSystemPath>.InstanceList;
      return new FolderContent(foldersResult, assembliesResult);
    }


    public override bool HasChildren(IExplorerNode explorerNode)
    {
      var folderNode = explorerNode as IFileSystemFolderNode;
      if (folderNode == null)
        return false;

      // The last argument is true when the folder's parent is not itself a folder node.
      var content = myCache.GetContent(explorerNode.GetPersistentNode(), folderNode.Path, !(folderNode.Parent is IFileSystemFolderNode));

      // A folder has children if it holds any subfolder or any supported assembly file.
      return content.Assemblies.Any() || content.Folders.Any();
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var folderNode = explorerNode as IFileSystemFolderNode;
      if (folderNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var content = myCache.GetContent(explorerNode.GetPersistentNode(), folderNode.Path, !(folderNode.Parent is IFileSystemFolderNode));

      // Folders are added before assemblies, and each group keeps the sorted order set by
      // CreateFolderContent.
      var items = new List<IExplorerNode>();
      foreach (var child in content.Folders)
      {
        items.Add(new FolderNode(child, explorerNode.Model, folderNode));
      }

      foreach (var child in content.Assemblies)
      {
        items.Add(new AssemblyFileNode(child, explorerNode.Model, folderNode));
      }

      return items;
    }

    /// <summary>
    /// Holds the two lists cached for one folder; both fields are set only in the constructor.
    /// </summary>
    private class FolderContent
    {
      private readonly IList<FileSystemPath> myFolders;
      private readonly IList<FileSystemPath> myAssemblies;

      public FolderContent(IList<FileSystemPath> folders, IList<FileSystemPath> assemblies)
      {
        myFolders = folders;
        myAssemblies = assemblies;
      }

      public IList<FileSystemPath> Folders
      {
        [System.Diagnostics.Contracts.Pure] get { return myFolders; }
      }

      public IList<FileSystemPath> Assemblies
      {
        [System.Diagnostics.Contracts.Pure] get { return myAssemblies; }
      }
    }
  }


}
