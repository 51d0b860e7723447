/*
 * Lets zip-format archives join the persistent model, offering "*.zip", "*.jar", "*.nupkg" and
 * "*.vsix" as file filters. A file qualifies when Ionic.Zip recognises it as a zip, whatever its
 * extension. Nodes are saved as a ZipFile element holding the full path and a loaded flag. They
 * are restored only if that path parses and still points to a zip file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.NodeProviders;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Persistence
{
  [DotPeekApplicableProvider]
  public class PersistentZipFileNodeProvider : IPersistentNodeProvider
  {
    private const string TAG_NAME = "ZipFile";
    private const string PATH_ATTRIBUTE_NAME = "Path";
    private const string LOADED_ATTRIBUTE_NAME = "Loaded";

    public bool IsApplicable(FileSystemPath fileSystemPath)
    {
      return Ionic.Zip.ZipFile.IsZipFile(fileSystemPath.FullPath);
    }

    public IPersistentNode CreateNodeFromFile(FileSystemPath path, IExtendablePersistentNode parent)
    {
      // Files added directly start loaded (last argument true); parent.AddChild supplies the
      // lifetime and attaches the node.
      return parent.AddChild(lifetime => new PersistentZipFileNode(lifetime, path, parent.Model, parent, true));
    }

    public IPersistentNode CreateNodeFromXmlElement(XmlElement xmlElement, IExtendablePersistentNode parent)
    {
      var path = FileSystemPath.TryParse(xmlElement.GetAttribute(PATH_ATTRIBUTE_NAME));
      if (path == null)
        return null;
      
      if (!Ionic.Zip.ZipFile.IsZipFile(path.FullPath))
        return null;

      // A missing Loaded attribute defaults to true, so such entries open loaded.
      var loaded = xmlElement.GetAttribute(LOADED_ATTRIBUTE_NAME, true);
      return parent.AddChild(lifetime => new PersistentZipFileNode(lifetime, path, parent.Model, parent, loaded));
    }

    public XmlElement WriteNodeToXmlElement(IPersistentNode node, XmlDocument owner)
    {
      var zipFileNode = node as PersistentZipFileNode;
      if (zipFileNode == null)
        return null;
      
      var element = owner.CreateElement(TAG_NAME);
      element.SetAttribute(PATH_ATTRIBUTE_NAME, zipFileNode.Path.FullPath);
      // Invariant culture keeps the boolean text ("True" or "False") the same in every locale, so
      // it reads back consistently.
      element.SetAttribute(LOADED_ATTRIBUTE_NAME, zipFileNode.Loaded.ToString(CultureInfo.InvariantCulture));

      return element;
    }

    public bool IsApplicable(XmlElement xmlElement)
    {
      return xmlElement.Name == TAG_NAME;
    }

    public IEnumerable<string> GetSupportedExtensionFilters()
    {
      yield return ("*.zip");
      yield return ("*.jar");
      yield return ("*.nupkg");
      yield return ("*.vsix");
    }

    /// <summary>
    /// Priority 0 puts these filters early, because the manager sorts providers ascending by this
    /// value.
    /// </summary>
    public int FileExtensionPriority
    {
      get { return 0; }
    }
  }
}
