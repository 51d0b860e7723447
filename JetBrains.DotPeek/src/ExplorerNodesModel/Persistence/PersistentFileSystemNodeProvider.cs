/*
 * Saves the files and folders the user put in the Assembly Explorer tree as XML elements and
 * rebuilds them when the list is read. A provider claims an element by its tag name and a path by
 * IsApplicable. Both create paths go through the parent's AddChild, which hands the factory the
 * lifetime of the new node. Writing emits the tag with the node's full path and its Loaded state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes.PersistentNodes;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
  /// <summary>
  /// Writes an assembly file of the tree as &lt;Assembly Path= Loaded=&gt; and reads it back; a file that is gone is dropped.
  /// </summary>
  [DotPeekApplicableProvider]
  public class PersistentAssemblyFileNodeProvider : PersistentFileSystemNodeProvider<PersistentAssemblyFileNode>
  {
    public PersistentAssemblyFileNodeProvider()
      : base("Assembly", (lifetime, path, parent, loaded) => new PersistentAssemblyFileNode(lifetime, path, parent.Model, parent, loaded))
    {
    }

    public override bool IsApplicable(FileSystemPath fileSystemPath)
    {
      // The file must exist, and its extension is matched ignoring case, so "Lib.DLL" counts as an
      // assembly.
      return fileSystemPath.ExistsFile && AssemblyFileNode.SupportedExtensionsWithDot.Contains(fileSystemPath.ExtensionWithDot, StringComparer.OrdinalIgnoreCase);
    }

    public override IEnumerable<string> GetSupportedExtensionFilters()
    {
      // Gives "*.dll", "*.exe" and "*.winmd", one filter per supported extension.
      return AssemblyFileNode.SupportedExtensionsWithDot.Select(extension => "*" + extension).ToList();
    }
  }

  /// <summary>
  /// Writes a folder of the tree as &lt;Folder Path= Loaded=&gt; and reads it back; a folder that is gone is dropped.
  /// </summary>
  [DotPeekApplicableProvider]
  public class PersistentFolderNodeProvider : PersistentFileSystemNodeProvider<PersistentFolderNode>
  {
    public PersistentFolderNodeProvider()
      : base("Folder", (lifetime, path, parent, loaded) => new PersistentFolderNode(lifetime, path, parent.Model, parent, loaded))
    {
    }

    public override bool IsApplicable(FileSystemPath fileSystemPath)
    {
      // Any existing directory qualifies; no extension is tested.
      return fileSystemPath.ExistsDirectory;
    }

    public override IEnumerable<string> GetSupportedExtensionFilters()
    {
      return EmptyList<string>.InstanceList;
    }
  }

  public abstract class PersistentFileSystemNodeProvider<TNode> : IPersistentNodeProvider where TNode : UnloadablePersistentExplorerNode, IFileSystemPathNode
  {
    private const string PATH_ATTRIBUTE_NAME = "Path";
    private const string LOADED_ATTRIBUTE_NAME = "Loaded";
    private readonly string myTagName;
    /// <summary>
    /// Takes the lifetime given by AddChild, the path, the parent and the loaded flag, and builds
    /// the concrete node.
    /// </summary>
    private readonly Func<Lifetime, FileSystemPath, IExtendablePersistentNode, bool, TNode> myFactory;

    protected PersistentFileSystemNodeProvider(string tagName, Func<Lifetime, FileSystemPath, IExtendablePersistentNode, bool, TNode> factory)
    {
      myTagName = tagName;
      myFactory = factory;
    }

    public abstract bool IsApplicable(FileSystemPath fileSystemPath);

    public abstract IEnumerable<string> GetSupportedExtensionFilters();

    public int FileExtensionPriority
    {
      get { return 0; }
    }

    public bool IsApplicable(XmlElement xmlElement)
    {
      // Compared with ==, so the tag must match exactly, including case.
      return xmlElement.Name == myTagName;
    }

    public IPersistentNode CreateNodeFromFile(FileSystemPath path, IExtendablePersistentNode parent)
    {
      // A node made from a file on disk always starts loaded.
      return parent.AddChild(lifetime => myFactory(lifetime, path, parent, true));
    }

    public IPersistentNode CreateNodeFromXmlElement(XmlElement xmlElement, IExtendablePersistentNode parent)
    {
      var path = FileSystemPath.TryParse(xmlElement.GetAttribute(PATH_ATTRIBUTE_NAME));
      // The saved path must still exist and be of this provider's kind; otherwise the element adds
      // nothing.
      if (!IsApplicable(path))
        return null;

      // A list read into a tree that holds the path already keeps the node that is there.
      var existingNode = parent.PersistentChildren.OfType<IFileSystemPathNode>().FirstOrDefault(x => x.Path == path);
      if (existingNode != null)
        return (IPersistentNode) existingNode;

      // Unlike a node made from a file, a restored node keeps its saved state and may come back
      // unloaded.
      var loaded = xmlElement.GetAttribute(LOADED_ATTRIBUTE_NAME, true);
      return parent.AddChild(lifetime => myFactory(lifetime, path, parent, loaded));
    }

    public XmlElement WriteNodeToXmlElement(IPersistentNode node, XmlDocument owner)
    {
      var fileSystemNode = node as TNode;
      // A node of another type gets no element from this provider.
      if (fileSystemNode == null)
        return null;

      var element = owner.CreateElement(myTagName);
      element.SetAttribute(PATH_ATTRIBUTE_NAME, fileSystemNode.Path.FullPath);
      // The invariant culture writes the flag as "True" or "False" on any machine.
      element.SetAttribute(LOADED_ATTRIBUTE_NAME, fileSystemNode.Loaded.ToString(CultureInfo.InvariantCulture));
      return element;
    }
  }
}
